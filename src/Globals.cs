/*
 * Static helpers: enum display text from Description attributes, an HTTP GET that returns the
 * response body, the current date and time as long-format text in the current culture, and
 * conversion between Image objects and byte arrays. ImageToByteArray writes PNG bytes, which
 * ByteArrayToImage can read back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Common
{
    public static class Globals
    {
        /// <summary>
        /// Looks up the enum member by name and returns its first DescriptionAttribute text. A
        /// value with no single matching member, such as a combined flags value named "A, B", falls
        /// back to ToString.
        /// </summary>
        public static string GetDescription(Enum en)
        {
            MemberInfo[] memInfo = en.GetType().GetMember(en.ToString());
            if (memInfo != null && memInfo.Length > 0)
            {
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attrs != null && attrs.Length > 0)
                {
                    return ((DescriptionAttribute)attrs[0]).Description;
                }
            }
            return en.ToString();
        }

        /// <summary>
        /// A new client is built and disposed on each call, and the request is cancelled after four
        /// seconds, which makes the await throw. The body is returned whatever the status code.
        /// </summary>
        public static async Task<string> WebRequest(string URL)
        {
            using (HttpClient client = new HttpClient())
            {
                client.Timeout = TimeSpan.FromSeconds(4);
                HttpResponseMessage response = await client.GetAsync(URL);
                return await response.Content.ReadAsStringAsync();
            }
        }

        public static string CurrentTimeString { get { return DateTime.Now.ToLongTimeString(); } }
        public static string CurrentDateString { get { return DateTime.Now.ToLongDateString(); } }

        public static Image ByteArrayToImage(byte[] byteArrayIn)
        {
            if (byteArrayIn == null || byteArrayIn.Length == 0)
            {
                return null;
            }
            // The stream stays open: the image reads from it for as long as the image lives.
            MemoryStream ms = new MemoryStream(byteArrayIn);
            return Image.FromStream(ms);
        }

        public static byte[] ImageToByteArray(Image imageIn)
        {
            if (imageIn != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    imageIn.Save(ms, ImageFormat.Png);
                    return ms.ToArray();
                }
            }
            return null;
        }
    }
}
