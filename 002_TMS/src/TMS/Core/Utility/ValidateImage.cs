using System;
using System.Drawing;
using System.Web;

namespace TMS.Core.Utility
{
    /// <summary>
    /// 验证码: 生成随机验证码的图片, 验证码存入当前会话 (Session), 由 Validate 校验 (不区分大小写)
    /// </summary>
    public class ValidateImage
    {
        private const string SessionKey = "ValidateCode";
        //去掉易混淆的 0/O, 1/I/L
        private const string Chars = "23456789ABCDEFGHJKMNPQRSTUVWXYZ";
        private static readonly Random random = new Random();

        /// <summary>
        /// 验证码图片
        /// </summary>
        public Bitmap Image { get; private set; }

        public ValidateImage()
        {
            var code = new char[4];
            lock (random)
            {
                for (int i = 0; i < code.Length; i++)
                    code[i] = Chars[random.Next(Chars.Length)];
            }
            HttpContext.Current.Session[SessionKey] = new string(code);

            Image = new Bitmap(80, 30);
            using (var g = Graphics.FromImage(Image))
            using (var font = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold))
            {
                g.Clear(Color.White);
                //干扰线
                lock (random)
                {
                    for (int i = 0; i < 6; i++)
                        g.DrawLine(Pens.Silver, random.Next(80), random.Next(30), random.Next(80), random.Next(30));
                }
                g.DrawString(new string(code), font, Brushes.DarkBlue, 4, 2);
            }
        }

        /// <summary>
        /// 校验验证码
        /// </summary>
        /// <param name="code">用户输入的验证码</param>
        /// <returns>与当前会话的验证码一致时 true</returns>
        public static bool Validate(string code)
        {
            var saved = HttpContext.Current.Session[SessionKey] as string;
            return saved != null && string.Equals(saved, code, StringComparison.OrdinalIgnoreCase);
        }
    }
}
