/*
 * Serves a fresh four-digit check code as a PNG image and stores it in Session["ValidateCode"],
 * where the admin login's log_Click compares it with what was typed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Belrolio.Admin
{
    /// <summary>
    /// 验证码图片: 四位数字, 存入 Session["ValidateCode"], 由 login.aspx 核对
    /// </summary>
    public class ValidateCode : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Random rnd = new Random();
            // Next(10000) gives 0 to 9999, and the 0000 format pads it, so 42 is shown and stored
            // as '0042'.
            string code = rnd.Next(10000).ToString("0000");
            Session["ValidateCode"] = code;

            using (Bitmap bmp = new Bitmap(72, 26))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font("Arial", 18, FontStyle.Bold, GraphicsUnit.Pixel))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.White);
                //干扰线
                for (int i = 0; i < 5; i++)
                {
                    // Five random light grey lines span the 72 by 26 area; they are drawn before
                    // the digits, so the digits stay on top.
                    g.DrawLine(Pens.LightGray, rnd.Next(72), rnd.Next(26), rnd.Next(72), rnd.Next(26));
                }
                for (int i = 0; i < code.Length; i++)
                {
                    // Each digit gets its own 17-pixel slot, starting at x = 3, 20, 37 and 54 on
                    // the 72-pixel-wide image.
                    g.DrawString(code[i].ToString(), font, Brushes.DarkBlue, 3 + i * 17, 2);
                }
                bmp.Save(ms, ImageFormat.Png);
                Response.ClearContent();
                Response.ContentType = "image/png";
                // No-store keeps the browser from reusing an old image whose code no longer
                // matches the session.
                Response.Cache.SetNoStore();
                Response.BinaryWrite(ms.ToArray());
            }
            // Ends the response so no page markup follows the image bytes.
            Response.End();
        }
    }
}
