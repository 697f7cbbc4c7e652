/*
 * Saves the files posted with the current request into a monthly folder under UploadPath and
 * returns their site paths. Each file must pass the extension check. Bmp, gif and pjpeg uploads
 * are re-encoded with a text watermark, and the first accepted one also gets a 150×100 cropped
 * thumbnail with an s_ prefix. Other image types are decoded and written twice, under the plain
 * name and the s_ name. All settings are static, so a change applies to every later upload in the
 * application.
 */
using System;
using System.Web;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Belrolio.UI
{
    /// <summary>
    /// 上传图片，生成缩略图并加水印
    /// </summary>
    public class FileUpload
    {
        /// <summary>
        /// Returns every saved path followed by |, and fills imgdesc in step with one description
        /// per saved file, also followed by |; both stay empty when nothing is saved.
        /// </summary>
        public static string Save(out string imgdesc)
        {
            string filename = "";
            imgdesc = "";
            Random ram = new Random();
            // If more files are posted than MaxFilesQuantity allows (10 by default), none of them
            // is saved.
            if (HttpContext.Current.Request.Files.Count > 0 && HttpContext.Current.Request.Files.Count <= MaxFilesQuantity)
            {
                for (int i = 0; i < HttpContext.Current.Request.Files.Count; i++)
                {
                    HttpPostedFile postFile = HttpContext.Current.Request.Files[i];
                    // Empty inputs are skipped but still advance i, so the description field read
                    // below stays tied to the input's position.
                    if (postFile.ContentLength > 0)
                    {
                        // The stored name joins the non-negative tick count, the input index and a
                        // random number from 1000 to 9999 with the extension of the client's file
                        // name; CheckExtensionName judges that extension.
                        string lastFileName = (Environment.TickCount & Int32.MaxValue).ToString() + i.ToString() + ram.Next(1000, 9999).ToString() + System.IO.Path.GetExtension(postFile.FileName);
                        //获取文件物理路径;
                        string path = HttpContext.Current.Server.MapPath("/" + UploadPath);
                        if (!Directory.Exists(path))
                            Directory.CreateDirectory(path);
                        //检查文件扩展名是否合法
                        if (CheckExtensionName(lastFileName))
                        {
                            //判断文件类型.是否bmp/gif/pjpeg
                            if (postFile.ContentType == "image/bmp" || postFile.ContentType == "image/gif" || postFile.ContentType == "image/pjpeg")
                            {
                                // filename stays empty only until the first file is accepted, so
                                // at most one thumbnail is made per call, and only when that first
                                // file takes this branch.
                                if (filename == "")
                                {
                                    MakeThumbnail(postFile.InputStream, path + "s_" + lastFileName, 150, 100, "Cut");
                                    // MakeThumbnail reads the stream to its end; rewinding it lets
                                    // AddWater decode the same upload again.
                                    postFile.InputStream.Position = 0;
                                }
                                AddWater(postFile.InputStream, path + lastFileName);

                            }
                            else//其它格式，直接保存
                            {
                                // Here the s_ copy is the full-size image, not a thumbnail.
                                System.Drawing.Image o_image = System.Drawing.Image.FromStream(postFile.InputStream);
                                o_image.Save(path + lastFileName);
                                o_image.Save(path + "s_" + lastFileName);
                            }
                            filename = filename + UploadPath + lastFileName + "|";
                            // Descriptions come from form fields filedesc_1, filedesc_2 and so on,
                            // numbered by input position; a missing field concatenates as empty
                            // text, which leaves only the separator.
                            imgdesc = imgdesc + HttpContext.Current.Request.Form["filedesc_" + (i + 1).ToString()] + "|";
                        }
                    }
                }
            }
            return filename;
        }
        private static bool CheckExtensionName(string fileName)
        {
            if (FileType == ".*")
                return true;
            else
            {
                // The extension is lower-cased and looked up in the comma-separated FileType text.
                if (FileType.IndexOf(System.IO.Path.GetExtension(fileName.ToLower())) == -1)
                    return false;
                else
                    return true;
            }
        }
        /// <summary>
        /// Writes a thumbnail of the image in input to thumbnailPath. An image no larger than width
        /// by height is saved unchanged. Otherwise mode picks the target size and source area: HW
        /// and any unknown mode stretch to exactly width by height, W keeps the width, H keeps the
        /// height, Cut crops a centred area with the target's aspect ratio, and Default fits the
        /// image inside the box. The result is saved as JPEG.
        /// </summary>
        private static void MakeThumbnail(Stream input, string thumbnailPath, int width, int height, string mode)
        {
            System.Drawing.Image originalImage = System.Drawing.Image.FromStream(input);
            int towidth = width; //生成的缩略图的宽度
            int toheight = height; //生成的缩略图的高度
            int x = 0;
            int y = 0;

            int ow = originalImage.Width;
            int oh = originalImage.Height;

            if (ow <= towidth && oh <= toheight)
            {
                originalImage.Save(thumbnailPath);

            }
            else
            {
                switch (mode)
                {
                    case "HW"://指定高宽缩放（可能变形）
                        break;
                    case "W":
                        // Integer arithmetic truncates: a 1000×600 image with width 150 gives
                        // toheight 600*150/1000 = 90.
                        toheight = originalImage.Height * width / originalImage.Width;
                        break;
                    case "H":
                        towidth = originalImage.Width * height / originalImage.Height;
                        break;
                    case "Cut":
                        // Cut, when the image is wider than the target: for 800×400 into 150×100,
                        // 2.0 > 1.5, so oh = 400, ow = 400*150/100 = 600 and x = (800-600)/2 =
                        // 100. The centred 600×400 area is then scaled to 150×100.
                        if ((double)originalImage.Width / (double)originalImage.Height > (double)towidth / (double)toheight)
                        {
                            oh = originalImage.Height;
                            ow = originalImage.Height * towidth / toheight;
                            y = 0;
                            x = (originalImage.Width - ow) / 2;
                        }
                        else
                        {
                            // Cut, when the image is taller than the target: for 300×600 into
                            // 150×100, ow = 300, oh = 300*100/150 = 200 and y = (600-200)/2 = 200.
                            ow = originalImage.Width;
                            oh = originalImage.Width * height / towidth;
                            x = 0;
                            y = (originalImage.Height - oh) / 2;
                        }
                        break;
                    case "Default":
                        if ((double)originalImage.Width / (double)originalImage.Height > (double)towidth / (double)toheight)
                        {
                            // Default keeps the aspect ratio: 800×400 into 150×100 gives toheight
                            // = 150*400/800 = 75, so the thumbnail is 150×75.
                            toheight = width * originalImage.Height / originalImage.Width;
                        }
                        else
                        {
                            towidth = height * originalImage.Width / originalImage.Height;
                        }
                        break;
                    default:
                        break;
                }

                //新建一个bmp图片
                System.Drawing.Image bitmap = new System.Drawing.Bitmap(towidth, toheight);

                //新建一个画板
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap);

                //设置高质量插值法
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;

                //设置高质量,低速度呈现平滑程度
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                //清空画布并以透明背景色填充
                g.Clear(System.Drawing.Color.Transparent);

                //在指定位置并且按指定大小绘制原图片的指定部分
                g.DrawImage(originalImage, new System.Drawing.Rectangle(0, 0, towidth, toheight),
                    new System.Drawing.Rectangle(x, y, ow, oh),
                    System.Drawing.GraphicsUnit.Pixel);

                try
                {
                    //以jpg格式保存缩略图
                    bitmap.Save(thumbnailPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                catch (System.Exception e)
                {
                    throw e;
                }
                finally
                {
                    originalImage.Dispose();
                    bitmap.Dispose();
                    g.Dispose();
                }
            }
        }

        /// <summary>          
        /// 在图片上生成文字水印          
        /// </summary>          
        /// <param name="input">源图片流</param>          
        /// <param name="savePath">生成的带文字水印的图片路径</param>          
        private static void AddWater(Stream input, string savePath)
        {
            // Copies the decoded image onto a new bitmap of the same size and draws the fixed text
            // in green 9-point Verdana with its top-left corner at (35, 35). Errors from drawing
            // or saving are caught and dropped, so the caller cannot tell whether the file was
            // written.
            string addText = "示例水印 demo-site.example";

            System.Drawing.Image image = System.Drawing.Image.FromStream(input);
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(image.Width, image.Height);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp);
            g.DrawImage(image, 0, 0, image.Width, image.Height);
            Font f = new System.Drawing.Font("Verdana", 9);
            Brush b = new SolidBrush(System.Drawing.Color.Green);
            try
            {
                g.DrawString(addText, f, b, 35, 35);//左上角坐标                
                bmp.Save(savePath);
            }
            catch
            {
                //抛异常不处理
            }
            finally
            {
                f.Dispose();
                b.Dispose();
                bmp.Dispose();
                g.Dispose();
                image.Dispose();
            }
        }

        /// <summary>
        /// 在图片上生成图片水印
        /// </summary>
        /// <param name="input">Input stream</param>
        /// <param name="savePath">要保存的路径</param>
        /// <param name="watermarkpath">水印路径</param>
        private static void AddWaterPic(Stream input, string savePath, string watermarkpath)
        {
            // Draws the watermark image from watermarkpath at its own size in the bottom-right
            // corner: for an 800×600 upload and a 100×40 mark, it lands at (700, 560).
            System.Drawing.Image image = System.Drawing.Image.FromStream(input);
            System.Drawing.Image copyImage = System.Drawing.Image.FromFile(watermarkpath);
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(image.Width, image.Height);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp);
            g.DrawImage(image, 0, 0, image.Width, image.Height);

            try
            {
                g.DrawImage(copyImage, new System.Drawing.Rectangle(image.Width - copyImage.Width, image.Height - copyImage.Height, copyImage.Width, copyImage.Height),
                0, 0, copyImage.Width, copyImage.Height,
                System.Drawing.GraphicsUnit.Pixel);
                bmp.Save(savePath);
            }
            catch
            {
                //抛异常不处理
            }
            finally
            {
                bmp.Dispose();
                g.Dispose();
                image.Dispose();
            }
        }


        private static string _fileType = ".jpg,.gif,.png,.bmp";

        /// <summary>
        /// 允许上传的文件扩展名。(".*"表示所有)
        /// </summary>
        public static string FileType
        {
            set { _fileType = value; }
            get { return _fileType; }
        }

        #region 属性
        private static string _uploadPath = "/Upload/";
        /// <summary>
        /// 上传文件存放目录（格式：/x/）
        /// </summary>
        public static string UploadPath
        {
            // Each read appends the current year and month as a yyyy_MM folder to the stored base,
            // so the default is /Upload/yyyy_MM/; the setter stores only the base.
            get { return _uploadPath + DateTime.Now.ToString("yyyy_MM") + "/"; }
            set { _uploadPath = value; }
        }

        private static int _maxFilesQuantity = 10;
        /// <summary>
        /// 上传文件的最大数不能大于此值。
        /// </summary>
        public static int MaxFilesQuantity
        {
            set { _maxFilesQuantity = value; }
            get { return _maxFilesQuantity; }
        }
        #endregion
    }
}
