/*
 * Picks the product picture for a controller model from image\project under GobalData.appPath,
 * stores it in a field of GobalData.MainForm and returns that same object. The device type selects
 * the model. The language selects the Chinese or English file, and for some models isTTS and
 * isDependBarcode select further variants. Nothing is cached: every matching call opens and
 * decodes the file again and overwrites the field, so the last call wins. GobalData.MainForm must
 * be set before a matching device type is passed. An unmatched type reads no file and changes
 * nothing on the main form.
 */
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Web;
using System.IO.Compression;
using Alrerel.Xml;
using LedshowCommand;
using System.Security.Cryptography;
using YBObjectPreview;

namespace LedshowYQ.Utils
{
    /// <summary>
    /// 工具方法集合
    /// </summary>
    public partial class UtiltsHelper
    {
        /// <summary>
        /// 根据控制器类型和语言获取对应的项目图片
        /// </summary>
        /// <param name="isDependBarcode">1=OVP,2=Y1SW,3=Y1M</param>
        public static Image OnGetProjectPic(int deviceType, int language, bool isAddForm = false, bool isTTS = false, int isDependBarcode = 0)
        {
            // Every branch follows one pattern: the device type selects a model, the language
            // selects the Chinese or the "-en" file, the loaded image is stored in the main form's
            // field, and that same field is returned. If a device type matches none of the
            // branches, nothing is loaded and nothing on the main form changes.
            if (deviceType == 344) // YQ1G-75
            {
                // Only 2 and 3, simplified and traditional Chinese, get the Chinese picture. Every
                // other value falls to the "-en" file, including 0, negative numbers and any
                // language added later.
                if (language == 2 || language == 3) //简体中文和繁体中文
                {
                    // File.Open with FileMode.Open never creates the file. If the picture is
                    // missing from image\project under appPath, the exception goes up to the
                    // caller and the main form field keeps its old image.
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ1G-75.png", FileMode.Open))
                    {
                        // Assigning the field before returning it means the main form always holds
                        // the picture from the latest call for this model and language. Each call
                        // reads the file again; nothing cached earlier is reused.
                        GobalData.MainForm.YQ1G75Image = Image.FromStream(fs);
                        // The using block would also close the stream when it ends. The stream is
                        // closed before the method returns in either case.
                        fs.Close();
                    }
                    // The caller receives the very object stored on the main form, not a copy.
                    // Disposing the returned image also disposes what YQ1G75Image refers to, so a
                    // caller must know the main form no longer needs it first.
                    return GobalData.MainForm.YQ1G75Image;
                }
                else
                {
                    // For 344 with language 1, 0 or 4, this branch runs. The path differs from the
                    // Chinese one only by "-en" placed before ".png".
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ1G-75-en.png", FileMode.Open))
                    {
                        // File.Open called with only a mode asks for read and write access and
                        // allows no sharing. The file must therefore be writable by the process
                        // and not held open elsewhere during the read. Otherwise the exception
                        // reaches the caller and YQ1G75ENImage keeps its earlier value.
                        GobalData.MainForm.YQ1G75ENImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    // Chinese and English pictures live in separate fields. After a language
                    // switch, the other field still holds whatever it last loaded.
                    return GobalData.MainForm.YQ1G75ENImage;
                }
            }
            else if (deviceType == 600) // YQ1
            {
                // Tracing 600 with language 3: the test passes and BX-YQ1.png fills YQ1Image. With
                // language 1, the else branch fills YQ1ENImage instead. isDependBarcode is not
                // read here.
                if (language == 2 || language == 3) //简体中文和繁体中文
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ1.png", FileMode.Open))
                    {
                        // Replacing YQ1Image does not dispose the image it held before. A caller
                        // that kept that earlier object still has it unchanged.
                        GobalData.MainForm.YQ1Image = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ1Image;
                }
                else
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ1-en.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ1ENImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ1ENImage;
                }
            }
            else if (deviceType == 856) // YQ2
            {
                // Tracing 856 with language 2: BX-YQ2.png goes into YQ2Image. Any language other
                // than 2 or 3 gives BX-YQ2-en.png in YQ2ENImage.
                if (language == 2 || language == 3) //简体中文和繁体中文
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ2.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ2Image = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ2Image;
                }
                else
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ2-en.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ2ENImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ2ENImage;
                }
            }
            else if (deviceType == 1624) // YQ2E
            {
                // For YQ2E the model letter stays inside the base name, so the English file is
                // BX-YQ2E-en.png and the E comes before the language suffix.
                if (language == 2 || language == 3) //简体中文和繁体中文
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ2E.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ2EImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ2EImage;
                }
                else
                {
                    // The English YQ2E picture goes to YQ2EENImage, where the model's E and the EN
                    // suffix run together.
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ2E-en.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ2EENImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ2EENImage;
                }
            }
            else if (deviceType == 3928) // YQ2A
            {
                // Every device test is an exact equality on a distinct value. The order of these
                // branches therefore never changes which branch runs, and a new model can be added
                // anywhere in the chain.
                if (language == 2 || language == 3) //简体中文和繁体中文
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ2A.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ2AImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ2AImage;
                }
                else
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ2A-en.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ2AENImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ2AENImage;
                }
            }
            else if (deviceType == 3672) // YQ2AE
            {
                // 3672 and 3928 are separate models, each with its own pair of files and its own
                // pair of fields. Loading one never changes the pictures held for the other.
                if (language == 2 || language == 3) //简体中文和繁体中文
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ2AE.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ2AEImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ2AEImage;
                }
                else
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ2AE-en.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ2AEENImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ2AEENImage;
                }
            }
            else if (deviceType == 33624) // YQ2X
            {
                // Tracing 33624 with language 3: BX-YQ2X.png goes into YQ2XImage. With language 1,
                // BX-YQ2X-en.png goes into YQ2XENImage.
                if (language == 2 || language == 3) //简体中文和繁体中文
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ2X.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ2XImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ2XImage;
                }
                else
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ2X-en.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ2XENImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ2XENImage;
                }
            }
            else if (deviceType == 1112) // YQ3
            {
                // Tracing 1112 with language 2: BX-YQ3.png goes into YQ3Image. The YQ3A and YQ3AE
                // branches below read their own files and never touch YQ3Image.
                if (language == 2 || language == 3) //简体中文和繁体中文
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ3.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ3Image = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ3Image;
                }
                else
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ3-en.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ3ENImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ3ENImage;
                }
            }
            else if (deviceType == 3160) // YQ3A
            {
                // For 3160 the Chinese file is BX-YQ3A.png and the English one BX-YQ3A-en.png.
                // They are stored in YQ3AImage and YQ3AENImage.
                if (language == 2 || language == 3) //简体中文和繁体中文
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ3A.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ3AImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ3AImage;
                }
                else
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ3A-en.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ3AENImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ3AENImage;
                }
            }
            else if (deviceType == 2392) // YQ3AE
            {
                // 2392 loads BX-YQ3AE.png or BX-YQ3AE-en.png, into YQ3AEImage or YQ3AEENImage.
                if (language == 2 || language == 3) //简体中文和繁体中文
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ3AE.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ3AEImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ3AEImage;
                }
                else
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ3AE-en.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ3AEENImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ3AEENImage;
                }
            }
            else if (deviceType == 1368) // YQ4
            {
                // Tracing 1368 with language 1: the test fails and BX-YQ4-en.png goes into
                // YQ4ENImage.
                if (language == 2 || language == 3) //简体中文和繁体中文
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ4.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ4Image = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ4Image;
                }
                else
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ4-en.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ4ENImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ4ENImage;
                }
            }
            else if (deviceType == 1880) // YQ5E
            {
                // The YQ5E pictures carry the BX- prefix. The OVP-YQ5E model below reads OVP-
                // files into fields of its own, so the main form can hold pictures for both models
                // at once.
                if (language == 2 || language == 3) //简体中文和繁体中文
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ5E.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ5EImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ5EImage;
                }
                else
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YQ5E-en.png", FileMode.Open))
                    {
                        GobalData.MainForm.YQ5EENImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YQ5EENImage;
                }
            }
            else if (deviceType == 2648) // OVP-YQ5E
            {
                // Tracing 2648 with language 3: OVP-YQ5E.png goes into OVP5EImage. Unlike the Y5E
                // branch, this model does not read isDependBarcode: the device type alone selects
                // the OVP- file.
                if (language == 2 || language == 3) //简体中文和繁体中文
                {
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\OVP-YQ5E.png", FileMode.Open))
                    {
                        GobalData.MainForm.OVP5EImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.OVP5EImage;
                }
                else
                {
                    // The English OVP picture is OVP-YQ5E-en.png, stored in OVP5EENImage.
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\OVP-YQ5E-en.png", FileMode.Open))
                    {
                        GobalData.MainForm.OVP5EENImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.OVP5EENImage;
                }
            }
            else if (deviceType == 8280) // Y04
            {
                // From this model down to Y3X, isTTS picks a second picture whose name carries
                // "-YY" before the language suffix. For example, with isTTS true and language 1,
                // this model loads BX-Y04-YY-en.png. Models whose branch has no isTTS test ignore
                // the flag.
                if (language == 2 || language == 3)
                {
                    // The isTTS test sits inside the language test. Both flags decide the file, so
                    // each model in this group has four pictures that must all exist.
                    if (isTTS)
                    {
                        // Example: 8280 with language 2 and isTTS true loads BX-Y04-YY.png into
                        // Y04YYImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y04-YY.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y04YYImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y04YYImage;
                    }
                    else
                    {
                        // With isTTS false the plain BX-Y04.png goes into Y04Image, and the -YY
                        // field keeps whatever it held.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y04.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y04Image = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y04Image;
                    }
                }
                else
                {
                    // Example: 8280 with language 1 and isTTS true loads BX-Y04-YY-en.png into
                    // Y04YYENImage. The -YY part always comes before -en.
                    if (isTTS)
                    {
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y04-YY-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y04YYENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y04YYENImage;
                    }
                    else
                    {
                        // With language 1 and isTTS false, BX-Y04-en.png goes into Y04ENImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y04-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y04ENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y04ENImage;
                    }
                }
            }
            else if (deviceType == 8536) // Y08
            {
                if (language == 2 || language == 3)
                {
                    if (isTTS)
                    {
                        // Example: 8536 with language 3 and isTTS true loads BX-Y08-YY.png into
                        // Y08YYImage. The Y08A branch writes this same field with its own file.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y08-YY.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y08YYImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y08YYImage;
                    }
                    else
                    {
                        // Y08Image is also written by the Y08A branch. Whichever model was loaded
                        // last decides what this field shows.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y08.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y08Image = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y08Image;
                    }
                }
                else
                {
                    if (isTTS)
                    {
                        // Y08YYENImage is likewise shared with Y08A: an English voice call for
                        // either model overwrites it.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y08-YY-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y08YYENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y08YYENImage;
                    }
                    else
                    {
                        // Example: 8536 with language 1 and isTTS false loads BX-Y08-en.png into
                        // Y08ENImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y08-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y08ENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y08ENImage;
                    }
                }
            }
            else if (deviceType == 11352) // Y08A
            {
                // The names use the Y08A files, but the results are stored in the same main form
                // fields as the Y08 branch above. Whichever of the two models was loaded last is
                // what those fields hold.
                if (language == 2 || language == 3)
                {
                    if (isTTS)
                    {
                        // Example: 11352 with language 2 and isTTS true reads BX-Y08A-YY.png, but
                        // the result lands in Y08YYImage. Code that reads that field gets a Y08A
                        // picture after this call.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y08A-YY.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y08YYImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y08YYImage;
                    }
                    else
                    {
                        // BX-Y08A.png replaces whatever Y08 picture Y08Image held.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y08A.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y08Image = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y08Image;
                    }
                }
                else
                {
                    if (isTTS)
                    {
                        // BX-Y08A-YY-en.png replaces the Y08 English voice picture in
                        // Y08YYENImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y08A-YY-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y08YYENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y08YYENImage;
                    }
                    else
                    {
                        // BX-Y08A-en.png replaces the Y08 English picture in Y08ENImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y08A-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y08ENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y08ENImage;
                    }
                }
            }
            else if (deviceType == 9560) // Y1
            {
                // The file names say Y1, but the fields are named JTY1. The Y1L branch below
                // writes the JTY2 fields. Field names and file names do not line up one to one
                // here.
                if (language == 2 || language == 3)
                {
                    if (isTTS)
                    {
                        // Example: 9560 with language 2 and isTTS true loads BX-Y1-YY.png into
                        // JTY1YYImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y1-YY.png", FileMode.Open))
                        {
                            GobalData.MainForm.JTY1YYImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.JTY1YYImage;
                    }
                    else
                    {
                        // With isTTS false the plain BX-Y1.png goes into JTY1Image.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y1.png", FileMode.Open))
                        {
                            GobalData.MainForm.JTY1Image = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.JTY1Image;
                    }
                }
                else
                {
                    if (isTTS)
                    {
                        // Example: 9560 with language 1 and isTTS true loads BX-Y1-YY-en.png into
                        // JTY1YYENImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y1-YY-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.JTY1YYENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.JTY1YYENImage;
                    }
                    else
                    {
                        // With language 1 and isTTS false, BX-Y1-en.png goes into JTY1ENImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y1-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.JTY1ENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.JTY1ENImage;
                    }
                }
            }
            else if (deviceType == 10072) // Y1L
            {
                if (language == 2 || language == 3)
                {
                    if (isTTS)
                    {
                        // Example: 10072 with language 3 and isTTS true loads BX-Y1L-YY.png into
                        // JTY2YYImage. The number 2 in the field name does not refer to a Y2 file.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y1L-YY.png", FileMode.Open))
                        {
                            GobalData.MainForm.JTY2YYImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.JTY2YYImage;
                    }
                    else
                    {
                        // BX-Y1L.png goes into JTY2Image. The Y2 branch below uses the separate
                        // Y2Image field.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y1L.png", FileMode.Open))
                        {
                            GobalData.MainForm.JTY2Image = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.JTY2Image;
                    }
                }
                else
                {
                    if (isTTS)
                    {
                        // BX-Y1L-YY-en.png goes into JTY2YYENImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y1L-YY-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.JTY2YYENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.JTY2YYENImage;
                    }
                    else
                    {
                        // BX-Y1L-en.png goes into JTY2ENImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y1L-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.JTY2ENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.JTY2ENImage;
                    }
                }
            }
            else if (deviceType == 8792) // Y2
            {
                if (language == 2 || language == 3)
                {
                    if (isTTS)
                    {
                        // Example: 8792 with language 2 and isTTS true loads BX-Y2-YY.png into
                        // Y2YYImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y2-YY.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y2YYImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y2YYImage;
                    }
                    else
                    {
                        // With isTTS false, BX-Y2.png goes into Y2Image.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y2.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y2Image = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y2Image;
                    }
                }
                else
                {
                    if (isTTS)
                    {
                        // With language 1 and isTTS true, BX-Y2-YY-en.png goes into Y2YYENImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y2-YY-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y2YYENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y2YYENImage;
                    }
                    else
                    {
                        // With language 1 and isTTS false, BX-Y2-en.png goes into Y2ENImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y2-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y2ENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y2ENImage;
                    }
                }
            }
            else if (deviceType == 9304) // Y2L
            {
                if (language == 2 || language == 3)
                {
                    if (isTTS)
                    {
                        // Example: 9304 with language 3 and isTTS true loads BX-Y2L-YY.png into
                        // Y2LYYImage. Unlike Y1L, this model's fields follow its file names.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y2L-YY.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y2LYYImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y2LYYImage;
                    }
                    else
                    {
                        // With isTTS false, BX-Y2L.png goes into Y2LImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y2L.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y2LImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y2LImage;
                    }
                }
                else
                {
                    if (isTTS)
                    {
                        // With language 1 and isTTS true, BX-Y2L-YY-en.png goes into Y2LYYENImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y2L-YY-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y2LYYENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y2LYYENImage;
                    }
                    else
                    {
                        // With language 1 and isTTS false, BX-Y2L-en.png goes into Y2LENImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y2L-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y2LENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y2LENImage;
                    }
                }
            }
            else if (deviceType == 9048) // Y3
            {
                if (language == 2 || language == 3)
                {
                    if (isTTS)
                    {
                        // Example: 9048 with language 2 and isTTS true loads BX-Y3-YY.png into
                        // Y3YYImage. The Y3X, Y3A and Y3E branches never write the Y3 fields.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y3-YY.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y3YYImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y3YYImage;
                    }
                    else
                    {
                        // With isTTS false, BX-Y3.png goes into Y3Image.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y3.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y3Image = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y3Image;
                    }
                }
                else
                {
                    if (isTTS)
                    {
                        // With language 1 and isTTS true, BX-Y3-YY-en.png goes into Y3YYENImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y3-YY-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y3YYENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y3YYENImage;
                    }
                    else
                    {
                        // With language 1 and isTTS false, BX-Y3-en.png goes into Y3ENImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y3-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y3ENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y3ENImage;
                    }
                }
            }
            else if (deviceType == 9816) // Y3X
            {
                if (language == 2 || language == 3)
                {
                    if (isTTS)
                    {
                        // Example: 9816 with language 3 and isTTS true loads BX-Y3X-YY.png into
                        // Y3XYYImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y3X-YY.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y3XYYImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y3XYYImage;
                    }
                    else
                    {
                        // With isTTS false, BX-Y3X.png goes into Y3XImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y3X.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y3XImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y3XImage;
                    }
                }
                else
                {
                    if (isTTS)
                    {
                        // With language 1 and isTTS true, BX-Y3X-YY-en.png goes into Y3XYYENImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y3X-YY-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y3XYYENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y3XYYENImage;
                    }
                    else
                    {
                        // With language 1 and isTTS false, BX-Y3X-en.png goes into Y3XENImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y3X-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y3XENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y3XENImage;
                    }
                }
            }
            else if (deviceType == 10584) // Y5E
            {
                // Y5E is the only model where language, isTTS and isDependBarcode are all tested.
                // This gives up to eight pictures: BX- or OVP-, with or without -YY, Chinese or
                // -en.
                if (language == 2 || language == 3)
                {
                    if (isTTS)
                    {
                        // Only the value 1 selects the OVP picture here. The values 2 and 3, and
                        // any other value, fall to the BX- picture, just as 0 does.
                        if (isDependBarcode == 1)
                        {
                            // Example: language 3, isTTS true and isDependBarcode 1 load
                            // OVP-Y5E-YY.png into OVPY5EYYImage. The same call with
                            // isDependBarcode 0 or 2 loads BX-Y5E-YY.png instead.
                            using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\OVP-Y5E-YY.png", FileMode.Open))
                            {
                                GobalData.MainForm.OVPY5EYYImage = Image.FromStream(fs);
                                fs.Close();
                            }
                            return GobalData.MainForm.OVPY5EYYImage;
                        }
                        else
                        {
                            // isTTS is tested before isDependBarcode, so a voice picture is chosen
                            // whatever the barcode value. Only the prefix then changes.
                            using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y5E-YY.png", FileMode.Open))
                            {
                                GobalData.MainForm.Y5EYYImage = Image.FromStream(fs);
                                fs.Close();
                            }
                            return GobalData.MainForm.Y5EYYImage;
                        }
                    }
                    else
                    {
                        if (isDependBarcode == 1)
                        {
                            // With isTTS false and isDependBarcode 1, OVP-Y5E.png goes into
                            // OVPY5EImage.
                            using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\OVP-Y5E.png", FileMode.Open))
                            {
                                GobalData.MainForm.OVPY5EImage = Image.FromStream(fs);
                                fs.Close();
                            }
                            return GobalData.MainForm.OVPY5EImage;
                        }
                        else
                        {
                            // Any isDependBarcode other than 1 leads here and loads BX-Y5E.png
                            // into Y5EImage.
                            using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y5E.png", FileMode.Open))
                            {
                                GobalData.MainForm.Y5EImage = Image.FromStream(fs);
                                fs.Close();
                            }
                            return GobalData.MainForm.Y5EImage;
                        }
                    }
                }
                else
                {
                    // The English OVP voice picture is stored in OVPY5EENYYImage, with EN before
                    // YY. The BX voice picture is stored in Y5EYYENImage, with YY before EN. Keep
                    // this order in mind when you look up either field.
                    if (isTTS)
                    {
                        if (isDependBarcode == 1)
                        {
                            // OVPY5EENYYImage is also the target of the Y1M pictures in the Y1A
                            // branch below. A later Y1A call with isDependBarcode 3 replaces this
                            // picture in the field.
                            using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\OVP-Y5E-YY-en.png", FileMode.Open))
                            {
                                GobalData.MainForm.OVPY5EENYYImage = Image.FromStream(fs);
                                fs.Close();
                            }
                            return GobalData.MainForm.OVPY5EENYYImage;
                        }
                        else
                        {
                            // BX-Y5E-YY-en.png goes into Y5EYYENImage, which no other branch
                            // writes.
                            using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y5E-YY-en.png", FileMode.Open))
                            {
                                GobalData.MainForm.Y5EYYENImage = Image.FromStream(fs);
                                fs.Close();
                            }
                            return GobalData.MainForm.Y5EYYENImage;
                        }
                    }
                    else
                    {
                        if (isDependBarcode == 1)
                        {
                            // OVPY5EENImage is also written by the Y1SW pictures in the Y1A
                            // branch. A later Y1A call with isDependBarcode 2 replaces this
                            // picture.
                            using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\OVP-Y5E-en.png", FileMode.Open))
                            {
                                GobalData.MainForm.OVPY5EENImage = Image.FromStream(fs);
                                fs.Close();
                            }
                            return GobalData.MainForm.OVPY5EENImage;
                        }
                        else
                        {
                            // Example: 10584 with language 1, isTTS false and isDependBarcode 0
                            // loads BX-Y5E-en.png into Y5EENImage.
                            using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y5E-en.png", FileMode.Open))
                            {
                                GobalData.MainForm.Y5EENImage = Image.FromStream(fs);
                                fs.Close();
                            }
                            return GobalData.MainForm.Y5EENImage;
                        }
                    }
                }
            }
            else if (deviceType == 11608) // Y1A
            {
                // This model ignores isTTS. Only isDependBarcode chooses the picture: 2 loads the
                // Y1SW file, 3 loads the Y1M file, and any other value, including 1, loads the
                // plain Y1A file.
                if (language == 2 || language == 3) //简体中文和繁体中文
                {
                    // The Y1SW and Y1M pictures are stored in the main form's OVPY5EEN fields, not
                    // in fields of their own. After this call, those fields hold a Y1A-branch
                    // picture rather than a Y5E one.
                    if (isDependBarcode == 2)
                    {
                        // Example: 11608 with language 2 and isDependBarcode 2 loads BX-Y1SW.png
                        // into OVPY5EENImage, a field that otherwise holds an English Y5E picture.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y1SW.png", FileMode.Open))
                        {
                            GobalData.MainForm.OVPY5EENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.OVPY5EENImage;
                    }
                    else if (isDependBarcode == 3)
                    {
                        // With isDependBarcode 3, BX-Y1M.png goes into OVPY5EENYYImage, even
                        // though the language here is Chinese.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y1M.png", FileMode.Open))
                        {
                            GobalData.MainForm.OVPY5EENYYImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.OVPY5EENYYImage;
                    }
                    else
                    {
                        // isDependBarcode 0, 1 or any value above 3 ends here and loads BX-Y1A.png
                        // into Y1AImage. This is the only Chinese Y1A-branch picture kept in a
                        // field of its own.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y1A.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y1AImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y1AImage;
                    }
                }
                else
                {
                    if (isDependBarcode == 2)
                    {
                        // The English Y1SW picture, BX-Y1SW-en.png, uses the same OVPY5EENImage
                        // field as the Chinese one. Each call replaces the other.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y1SW-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.OVPY5EENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.OVPY5EENImage;
                    }
                    else if (isDependBarcode == 3)
                    {
                        // The English Y1M picture shares OVPY5EENYYImage with the Chinese Y1M
                        // picture and with the English OVP Y5E voice picture.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y1M-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.OVPY5EENYYImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.OVPY5EENYYImage;
                    }
                    else
                    {
                        // With language 1 and isDependBarcode not 2 or 3, BX-Y1A-en.png goes into
                        // Y1AENImage.
                        using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y1A-en.png", FileMode.Open))
                        {
                            GobalData.MainForm.Y1AENImage = Image.FromStream(fs);
                            fs.Close();
                        }
                        return GobalData.MainForm.Y1AENImage;
                    }
                }
            }
            else if (deviceType == 10840) // YL
            {
                // The English picture is stored in YLEImage, with a single E rather than EN.
                if (language == 2 || language == 3) //简体中文和繁体中文
                {
                    // Example: 10840 with language 3 loads BX-YL.png into YLImage. isTTS and
                    // isDependBarcode are not read for this model.
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YL.png", FileMode.Open))
                    {
                        GobalData.MainForm.YLImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YLImage;
                }
                else
                {
                    // With language 1, BX-YL-en.png goes into YLEImage.
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-YL-en.png", FileMode.Open))
                    {
                        GobalData.MainForm.YLEImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.YLEImage;
                }
            }
            else if (deviceType == 10328) // Y3A
            {
                if (language == 2 || language == 3) //简体中文和繁体中文
                {
                    // 10328 reads BX-Y3A files, which are separate from the BX-YQ3A files of 3160.
                    // Each model keeps its pictures in its own fields.
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y3A.png", FileMode.Open))
                    {
                        GobalData.MainForm.Y3AImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.Y3AImage;
                }
                else
                {
                    // With language 1, BX-Y3A-en.png goes into Y3AENImage.
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y3A-en.png", FileMode.Open))
                    {
                        GobalData.MainForm.Y3AENImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.Y3AENImage;
                }
            }
            else if (deviceType == 11096) // Y3E
            {
                if (language == 2 || language == 3) //简体中文和繁体中文
                {
                    // Example: 11096 with language 2 loads BX-Y3E.png into Y3EImage. Neither flag
                    // is read here.
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y3E.png", FileMode.Open))
                    {
                        GobalData.MainForm.Y3EImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.Y3EImage;
                }
                else
                {
                    // With language 1, BX-Y3E-en.png goes into Y3EENImage.
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y3E-en.png", FileMode.Open))
                    {
                        GobalData.MainForm.Y3EENImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.Y3EENImage;
                }
            }
            else if (deviceType == 11864) // Y001
            {
                if (language == 2 || language == 3) //简体中文和繁体中文
                {
                    // 11864 is the last model tested. A device type that reaches past this branch
                    // without a match leaves every main form field untouched.
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y001.png", FileMode.Open))
                    {
                        GobalData.MainForm.Y001Image = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.Y001Image;
                }
                else
                {
                    // With language 1, BX-Y001-en.png goes into Y001ENImage.
                    using (Stream fs = File.Open(GobalData.appPath + "\\image\\project\\BX-Y001-en.png", FileMode.Open))
                    {
                        GobalData.MainForm.Y001ENImage = Image.FromStream(fs);
                        fs.Close();
                    }
                    return GobalData.MainForm.Y001ENImage;
                }
            }

            // A null return means the device type is not in the list above. Callers must check for
            // null before they draw or size the image. isAddForm is never read, so it cannot
            // change the result.
            return null;
        }
    }
}
