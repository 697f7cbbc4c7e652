/*
 * Saves images posted in the current HTTP request into a month-based folder under the upload path.
 * Each file gets a generated name, and the method returns the stored paths and the per-file
 * descriptions as pipe-separated strings. Save checks each file's extension against FileType. For
 * the listed image types it writes a cropped thumbnail (for the first accepted image only) and a
 * watermarked copy, through MakeThumbnail and AddWater. For other content types it writes the
 * decoded image twice. The settings are static fields shared by every request in the application,
 * so changing them affects all later uploads.
 */
using System;
using System.IO;
using System.Web;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Belrolio.UI
{
    public class FileUpload
    {

        /// <summary>
        /// A comma-separated list, compared case-insensitively after each entry is trimmed; the
        /// single value ".*" allows every extension.
        /// </summary>
        private static string _fileType = ".jpg,.gif,.png,.bmp";
        /// <summary>
        /// 允许上传的文件扩展名
        /// </summary>
        public static string FileType
        {
            set { FileUpload._fileType = value; }
            get { return _fileType; }
        }

        
        private static string _uploadPath = "/Upload/";
        /// <summary>
        /// 文件上传地址
        /// </summary>
        public static string UploadPath
        {
            set { _uploadPath = value; }
            get
            {
                // Each read appends the current year and month as yyyy_MM, so files go into a new
                // folder each month.
                return _uploadPath + System.DateTime.Now.ToString("yyyy_MM") + "/";
            }
        }

        /// <summary>
        /// A request with more files than this is rejected as a whole, not cut down to the limit.
        /// </summary>
        private static int _maxFilesQuantity = 10;
        /// <summary>
        /// 最大上传数
        /// </summary>
        public static int MaxFilesQuantity
        {
            set { FileUpload._maxFilesQuantity = value; }
            get { return _maxFilesQuantity; }
        }

        /// <summary>
        /// 图片上传，返回文件名
        /// </summary>
        /// <returns>返回的文件名</returns>
        public static string Save(out string imgdesc)
        {
            string FilePath =  ""; //上传后保存的文件路径
            imgdesc = "";
            Random ran = new Random();
            HttpFileCollection UploadFiles = HttpContext.Current.Request.Files;
            // Zero files, or more than MaxFilesQuantity, skips all processing and returns empty
            // strings.
            if (UploadFiles.Count > 0 && UploadFiles.Count <= FileUpload.MaxFilesQuantity)
            {
                for (int i = 0; i < UploadFiles.Count; i++)
                {

                    HttpPostedFile UploadPostFile = UploadFiles[i];
                    // Empty file inputs are skipped but still advance i, so each description stays
                    // matched to its form field number.
                    if (UploadPostFile.ContentLength> 0)
                    {

                     
                            string Extension = System.IO.Path.GetExtension(UploadPostFile.FileName);
                            // The name is the tick count masked to a non-negative value, then the
                            // file index, then a random number from 1000 to 9998, then the
                            // original extension. For example, ticks 123456, index 0 and random
                            // 4321 give "12345604321.jpg".
                            string FileName = (System.Environment.TickCount & Int32.MaxValue).ToString() + i.ToString() + ran.Next(1000, 9999).ToString() + Extension; //产生不重复的字符串，以生成上传文件名
                            //文件上传目录自动建立
                            string SavePath = HttpContext.Current.Server.MapPath("/" + UploadPath);
                            // The month folder is created before the extension check, so it can
                            // exist even when no file is accepted.
                            if (!Directory.Exists(SavePath)) Directory.CreateDirectory(SavePath);
                            //判断该文件是否允许上传
                            if (CheckExtensionName(FileName))
                            {
                                // Only these content types are thumbnailed and watermarked; a file
                                // that passes the extension check with another type, such as PNG,
                                // takes the else branch.
                                if (UploadPostFile.ContentType == "image/bmp" || UploadPostFile.ContentType == "image/jpeg" ||
                                    UploadPostFile.ContentType == "image/gif" ||
                                    UploadPostFile.ContentType == "image/pjpeg")
                                {
                                    //截取缩略图
                                    if (FilePath == "")
                                    {
                                        // Only the first accepted image gets a thumbnail, because
                                        // FilePath is still empty at that point. The thumbnail is
                                        // a 150×100 centred crop saved with an "s_" prefix.
                                        MakeThumbnail(UploadPostFile.InputStream, SavePath + "s_" + FileName, 150, 100, "Cut");
                                        // MakeThumbnail has already read the stream, so rewinding
                                        // it lets AddWater decode the image again.
                                        UploadPostFile.InputStream.Position = 0;
                                    }
                                    //加水印
                                    AddWater(UploadPostFile.InputStream, SavePath + FileName);

                                }
                                else
                                {
                                    // Other types are decoded and saved unchanged, both as the
                                    // main file and as its "s_" copy.
                                    System.Drawing.Image image = System.Drawing.Image.FromStream(UploadPostFile.InputStream);

                                    image.Save(SavePath  + FileName);
                                    image.Save(SavePath +  "s_" + FileName);
                                }

                                // Each accepted file appends its path plus "|", so two files give
                                // "pathA|pathB|", with a trailing separator.
                                FilePath = FilePath +UploadPath+ FileName + "|";
                                // The description comes from the form field filedesc_1, filedesc_2
                                // and so on, chosen by the file's position in the request; a
                                // missing field adds an empty entry.
                                imgdesc = imgdesc + HttpContext.Current.Request.Form["filedesc_" + (i + 1)] + "|";
                            }
                        

                    }
                }
            }
            return FilePath;
        }
        /// <summary>
        /// 检查是否为合法的上传文件
        /// </summary>
        private static bool CheckExtensionName(string fileName)
        {
            // The ".*" setting returns true before the file name is examined.
            if (FileType == ".*") return true;
            // Lower-casing the name makes ".JPG" match ".jpg".
            string extension = Path.GetExtension(fileName.ToLower());
            if (string.IsNullOrEmpty(extension)) return false;
            foreach (string allowed in FileType.Split(','))
            {
                if (allowed.Trim().ToLower() == extension) return true;
            }
            return false;
        }


        public FileUpload()
        {
        }

        #region 缩略图、水印处理
        /// <summary>
        /// 生成缩略图的静态方法.
        /// </summary>
        /// <param name="input">图片的流式。</param>
        /// <param name="thumbnailPath">生成的缩略图的地址</param>
        /// <param name="width">生成缩略图的宽度</param>
        /// <param name="height">生成缩略图的高度</param>
        /// <param name="mode">缩放模式，可选值如下：
        /// 1、HW:指定高宽缩放（可能变形）.
        /// 2、W:指定宽，高按比例
        /// 3、H:指定高，宽按比例
        /// 4、Cut:指定高宽裁减（不变形）
        /// 5、Default:按比例缩放到指定高宽以内
        /// 其他值按指定高宽缩放</param>
        private static void MakeThumbnail(Stream input, string thumbnailPath, int width, int height, string mode)
        {
            System.Drawing.Image image = System.Drawing.Image.FromStream(input);

            int towidth = width;
            int toheight = height;
            int x = 0;
            int y = 0;
            int ow = image.Width;
            int oh = image.Height;

            // Images that already fit inside the target box are saved as they are and never
            // enlarged.
            if (ow <= towidth && oh <= toheight)
            {
                image.Save(thumbnailPath);
            }
            else
            {
                // HW mode, and any unknown mode, keeps width×height and stretches the image to
                // fit.
                switch (mode)
                {
                    case "HW"://指定高宽缩放（可能变形）
                        break;
                    case "W"://指定宽，高按比例
                        // In W mode the height follows the aspect ratio; for example, 600×300
                        // scaled to width 150 gives height 75.
                        toheight = image.Height * width / image.Width;
                        break;
                    case "H"://指定高，宽按比例
                        towidth = image.Width * height / image.Height;
                        break;

                    case "Cut"://指定高宽裁减（不变形）
                        // Cut mode crops the source to the target aspect ratio and then scales it.
                        // For 600×300 into 150×100, the source ratio 2 exceeds 1.5, so the crop is
                        // 450×300 starting at x = 75.
                        if ((double)image.Width / (double)image.Height > (double)towidth / (double)toheight)
                        {
                            oh = image.Height;
                            ow = image.Height * towidth / toheight;
                            y = 0;
                            x = (image.Width - ow) / 2;
                        }
                        else
                        {
                            ow = image.Width;
                            // For a taller source the full width is kept and the crop height
                            // follows the target ratio; 300×600 gives oh = 300*100/150 = 200 and y
                            // = 200.
                            oh = image.Width * height / towidth;
                            x = 0;
                            y = (image.Height - oh) / 2;
                        }
                        break;
                    case "Default":
                        // Default mode fits the image inside the box while keeping its aspect
                        // ratio; 600×300 into 150×100 becomes 150×75, and integer division
                        // truncates.
                        if ((double)image.Width / (double)image.Height > (double)towidth / (double)toheight)
                        {
                            toheight = width * image.Height / image.Width;
                        }
                        else
                        {
                            towidth = height * image.Width / image.Height;
                        }
                        break;
                    default:
                        break;
                }


                //新建一个图

                System.Drawing.Image bitmap = new System.Drawing.Bitmap(towidth, toheight);
                Graphics g = System.Drawing.Graphics.FromImage(bitmap);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.Clear(Color.Transparent);
                // Drawing the source rectangle (x, y, ow, oh) into the whole target both crops and
                // scales in one step.
                g.DrawImage(image, new Rectangle(0, 0, towidth, toheight), new Rectangle(x, y, ow, oh), GraphicsUnit.Pixel);

                try
                {
                    // The thumbnail is always written as JPEG, whatever the file extension says.
                    bitmap.Save(thumbnailPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    // The source image, the bitmap and the graphics object are released even when
                    // saving throws.
                    image.Dispose();
                    bitmap.Dispose();
                    g.Dispose();
                }
            }
        }

        /// <summary>
        /// 图片加水印
        /// </summary>
        /// <param name="input">图片流</param>
        /// <param name="savePath">保存路径</param>
        private static void AddWater(Stream input, string savePath)
        {
            String addText = "示例水印 sample-site.example";
            System.Drawing.Image image = System.Drawing.Image.FromStream(input);
            // The image is redrawn onto a new bitmap of the same size so that text can be drawn
            // over it.
            System.Drawing.Bitmap bitmap = new Bitmap(image.Width, image.Height);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap);
            g.DrawImage(image, 0, 0, image.Width, image.Height);
            System.Drawing.Font font = new System.Drawing.Font("Verdana", 9);
            System.Drawing.Brush brush = new SolidBrush(Color.Green);
            // Any failure while drawing or saving is caught and ignored, so no error reaches Save.
            try
            {
                // The text is drawn 35 pixels from the left and top edges, in green 9-point
                // Verdana.
                g.DrawString(addText, font, brush, 35, 35);
                bitmap.Save(savePath);
            }
            catch
            {
            }
            finally
            {
                font.Dispose();
                brush.Dispose();
                bitmap.Dispose();
                g.Dispose();
                image.Dispose();
            }
        }
        /// <summary>
        /// 图片上加图片
        /// </summary>
        /// <param name="input">图片流</param>
        /// <param name="savePath">保存路径</param>
        /// <param name="watermarkpath">图片水印</param>
        private static void AddWaterPic(Stream input, string savePath, string watermarkpath)
        {

            System.Drawing.Image image = System.Drawing.Image.FromStream(input);


            System.Drawing.Image copyImage = System.Drawing.Image.FromFile(watermarkpath);
            Bitmap bitmap = new Bitmap(image.Width, image.Height);
            Graphics g = Graphics.FromImage(bitmap);
            g.DrawImage(image, 0, 0, image.Width, image.Height);
            try
            {
                // The overlay image is aligned to the bottom-right corner; for an 800×600 image
                // and a 100×50 overlay, it is drawn at (700, 550).
                g.DrawImage(copyImage, new Rectangle(image.Width - copyImage.Width, image.Height - copyImage.Height, copyImage.Width, copyImage.Height), 0, 0, copyImage.Width, copyImage.Height, GraphicsUnit.Pixel);
                bitmap.Save(savePath);
            }
            catch
            {
            }
            finally
            {
                bitmap.Dispose();
                g.Dispose();
                image.Dispose();
            }
        }
        #endregion


    }
}
