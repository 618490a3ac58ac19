/*
 * Image column whose new cells are cloned from a DataGridViewProgressCell template.
 */
using System.Windows.Forms;
using System.Security.Permissions;

namespace TelsaLix.UI.DataGridViewProgress
{
    public class DataGridViewProgressColumn : DataGridViewImageColumn
    {
        public DataGridViewProgressColumn()
        {
            this.CellTemplate = new DataGridViewProgressCell();
        }
    }
}
