/*
 * Translates text from English to Chinese through a web translation API. GetJson sends q with the
 * language pair, app id, salt and a signature, and GetResult reads the first translated string
 * from the JSON reply. The static fields are shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using RestSharp;

namespace TelsaLix.util
{
    class Translator
    {
        public static string appid = "YOUR_APP_ID";              //这里填写你在api里面得到的appid
        public static string from = "en";                                    //从哪个语言翻译
        public static string to = "zh";                                     //翻译到哪个语言
        public static string salt = "89757";                    //随机数字
        public static string key = "YOUR_SECRET_KEY";                   //之前申请得到的key

        public string q { get; set; }//自定义q

        //拼接字符,参考api文档
        public string sign { get => $"{appid}{q}{salt}{key}"; }

        //对sign进行md5加密生成32位字符串
        private string getMd5()
        {
            // The signature is the MD5 of the UTF-8 bytes of appid, q, salt and key joined in that
            // order. It is written as 32 lowercase hex digits once BitConverter's dashes are
            // removed.
            System.Security.Cryptography.MD5CryptoServiceProvider md5CSP =
                            new System.Security.Cryptography.MD5CryptoServiceProvider();

            byte[] hash_byte_signing = System.Text.Encoding.UTF8.GetBytes(sign);

            return BitConverter.ToString(md5CSP.ComputeHash(hash_byte_signing)).Replace("-", "").ToLower();
        }
        public string GetJson()
        {
            var client = new RestClient("http://api.fanyi.baidu.com");
            var request = new RestRequest("/api/trans/vip/translate", Method.GET);
            request.AddParameter("q", q);
            request.AddParameter("from", from);
            request.AddParameter("to", to);
            request.AddParameter("appid", appid);
            request.AddParameter("salt", salt);
            request.AddParameter("sign", getMd5());
            // Returns the raw response body.
            IRestResponse response = client.Execute(request);
            return response.Content;
        }
        class TransObj
        {
            public string from { get; set; }
            public string to { get; set; }
            public List<TransResult> trans_result { get; set; }
        }
        class TransResult
        {
            public string src { get; set; }
            public string dst { get; set; }
        }
        /// <summary>
        /// Only the dst of the first trans_result entry is returned, and q must be set before this
        /// is called.
        /// </summary>
        public string GetResult()
        {
            var jo = JsonConvert.DeserializeObject<TransObj>(GetJson());
            return jo.trans_result[0].dst;
        }
    }

    class EnTozhUntil
    {
        /// <summary>
        /// Each call builds a new Translator and makes one request.
        /// </summary>
        public static string TransStr(string str)
        {
            return new Translator() { q = str }.GetResult();
        }
    }
}
