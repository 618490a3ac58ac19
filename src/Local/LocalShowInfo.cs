/*
 * A plain holder of seven string properties for one add-on, including its Webname and FullDir.
 */
namespace TelsaLix.Local
{
    public class LocalShowInfo
    {
        public string Webname { get; set; }
        public string Title { get; set; }
        public string Updatetime { get; set; }
        public string Author { get; set; }
        public string Note { get; set; }
        public string Status { get; set; }
        public string FullDir { get; set; }
    }
}
