/*
 * Tests that the gettext catalogue, made as the program makes it, translates message ids by UI
 * culture, and that Localizer swaps a form's texts and puts them back. Each test gets a catalogue
 * from CatalogueAsGobalDataMakesIt, sets Thread.CurrentThread.CurrentUICulture and reads
 * translations. The culture is shared thread state, so the class records it when constructed and
 * restores it in Dispose, which xUnit calls after each test. Localizer.Revert and Localize share
 * one ObjectPropertiesStore across their calls.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using GNU.Gettext;
using GNU.Gettext.WinForms;
using Xunit;
using Label = System.Windows.Forms.Label;

namespace LedshowYQ.Tests
{
    public class GettextTests : IDisposable
    {
        /// <summary>
        /// Captured in the constructor, which xUnit runs once per test, so each test starts and
        /// ends on the same culture.
        /// </summary>
        readonly CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;

        public void Dispose()
        {
            Thread.CurrentThread.CurrentUICulture = uiCulture;
        }

        static void UseCulture(string name)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(name);
        }

        // GobalData, in the assembly LedshowYQ, makes the program's catalogue with
        // "new GettextResourceManager()"; this makes it the same way from an assembly of that name.
        static GettextResourceManager CatalogueAsGobalDataMakesIt()
        {
            // The dynamic assembly is named LedshowYQ so the parameterless constructor runs from
            // code in an assembly of that name; made from the test assembly instead, the catalogue
            // finds no translations, as the last check of CulturesFindTheCatalogueOfTheirLanguage
            // shows.
            AssemblyBuilder assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("LedshowYQ"), AssemblyBuilderAccess.Run);
            TypeBuilder type = assembly.DefineDynamicModule("LedshowYQ").DefineType("GobalData", TypeAttributes.Public);
            MethodBuilder method = type.DefineMethod("NewCatalogue", MethodAttributes.Public | MethodAttributes.Static, typeof(GettextResourceManager), Type.EmptyTypes);
            ILGenerator il = method.GetILGenerator();
            // The emitted body is only "new GettextResourceManager(); return", so the emitted
            // method is the constructor's caller.
            il.Emit(OpCodes.Newobj, typeof(GettextResourceManager).GetConstructor(Type.EmptyTypes));
            il.Emit(OpCodes.Ret);
            // Invoked with a null target because the method is static.
            return (GettextResourceManager)type.CreateType().GetMethod("NewCatalogue").Invoke(null, null);
        }

        [Fact]
        public void GermanCatalogueTranslatesAndUnknownIdsComeBackUnchanged()
        {
            GettextResourceManager catalogue = CatalogueAsGobalDataMakesIt();
            UseCulture("de-DE");
            Assert.Equal("Verbindung", catalogue.GetString("Connect"));
            // Also checks the lookup when it is called through the base type ResourceManager.
            Assert.Equal("Datei", ((ResourceManager)catalogue).GetString("File"));
            // An id with no entry comes back as it is, not as null or empty.
            Assert.Equal("No such message", catalogue.GetString("No such message"));
            // an entry with an empty translation is untranslated
            Assert.Equal("DHCP mode", catalogue.GetString("DHCP mode"));
        }

        [Fact]
        public void CulturesFindTheCatalogueOfTheirLanguage()
        {
            GettextResourceManager catalogue = CatalogueAsGobalDataMakesIt();
            UseCulture("zh-HK");
            Assert.Equal("連接", catalogue.GetString("Connect"));
            UseCulture("th-TH");
            Assert.Equal(":", catalogue.GetString("Playing File:"));
            UseCulture("fr-FR");
            // No French catalogue is found, so the id comes back unchanged.
            Assert.Equal("Connect", catalogue.GetString("Connect"));
            // an assembly without a catalogue assembly beside it
            UseCulture("de-DE");
            // The same culture that translated "Connect" above gives it back unchanged here,
            // because this catalogue is not made from an assembly named LedshowYQ.
            Assert.Equal("Connect", new GettextResourceManager().GetString("Connect"));
        }

        [Fact]
        public void TurkishNotEnoughStorageMessageTakesTheDiskAndSizes()
        {
            GettextResourceManager catalogue = CatalogueAsGobalDataMakesIt();
            UseCulture("tr-TR");
            // formatted as GroupSetupUtils does when a send finds the disk too small
            string format = catalogue.GetString("Send play file failed,{0} do not have enough storage,play file szie is {1}MB,storage now is {2}MB!");
            // The Turkish text keeps the placeholders in the same order: "SD" fills {0}, and 120
            // and 64 fill the two sizes.
            Assert.Equal("Oynatma dosyası gönderilemedi, SD üzerinde yeterli alan yok, oynatma dosyası 120MB, depolama alanı 64MB!",
                string.Format(format, "SD", 120, 64));
        }

        [Fact]
        public void FormLocalizedThenRevertedShowsItsOriginalTexts()
        {
            GettextResourceManager catalogue = CatalogueAsGobalDataMakesIt();
            ObjectPropertiesStore store = new ObjectPropertiesStore();
            using (Form form = new Form { Text = "Settings" })
            {
                Label label = new Label { Text = "Connect", ContextMenuStrip = new ContextMenuStrip() };
                label.ContextMenuStrip.Items.Add("Login");
                TextBox textBox = new TextBox { Text = "File" };
                ToolStripMenuItem fileItem = new ToolStripMenuItem("File");
                fileItem.DropDownItems.Add("Close");
                MenuStrip menu = new MenuStrip();
                menu.Items.Add(fileItem);
                DataGridView grid = new DataGridView();
                grid.Columns.Add("user", "User name");
                form.Controls.AddRange(new Control[] { label, textBox, menu, grid });

                // as the forms do: the designer texts are recorded under "en", then translated
                UseCulture("en");
                // Revert then Localize under "en" is the order the forms use, and it leaves store
                // holding the designer texts for the later Revert calls.
                Localizer.Revert(form, store);
                Localizer.Localize(form, catalogue, store);
                UseCulture("de-DE");
                Localizer.Revert(form, store);
                Localizer.Localize(form, catalogue, store);
                // The TextBox keeps "File" even though the catalogue gives "Datei" for that id, so
                // Localize leaves a TextBox's Text alone.
                Assert.Equal(new[] { "Einstellung", "Verbindung", "Datei", "Schließen", "Bunutzername", "File" },
                    new[] { form.Text, label.Text, fileItem.Text, fileItem.DropDownItems[0].Text, grid.Columns[0].HeaderText, textBox.Text });
                UseCulture("zh-CHS");
                // Localize with no Revert before it still translates from the English ids, not
                // from the German texts now shown.
                Localizer.Localize(form, catalogue, store);
                Assert.Equal(new[] { "设置", "连接", "登录" }, new[] { form.Text, label.Text, label.ContextMenuStrip.Items[0].Text });

                // One Revert brings back every recorded text, including the context menu item and
                // the grid column header, whatever culture last translated them.
                Localizer.Revert(form, store);
                Assert.Equal(new[] { "Settings", "Connect", "Login", "File", "Close", "User name", "File" },
                    new[] { form.Text, label.Text, label.ContextMenuStrip.Items[0].Text, fileItem.Text, fileItem.DropDownItems[0].Text, grid.Columns[0].HeaderText, textBox.Text });
            }
        }
    }
}
