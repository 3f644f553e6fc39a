using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EnterpriseDT.Net.Ftp;
using XPTable.Events;
using XPTable.Models;
using Xunit;

namespace LedshowYQ.Tests
{
    /// <summary>The stand-ins in stubs/ that do real work: the XPTable table, zlib and the FTP client.</summary>
    public class ControlsTests
    {
        [Fact]
        public void XPTableGivesBackTheCellValuesAndChecksOfItsRows()
        {
            // Built the way the group send views build their tables: check, name, progress, button, hidden id.
            using (var form = new Form())
            {
                var table = new Table();
                form.Controls.Add(table);
                table.BeginUpdate();
                table.ColumnModel = new ColumnModel(new CheckBoxColumn("", 16), new TextColumn("Name", 88) { Editable = false },
                    new ProgressBarColumn("Progress", 50), new ButtonColumn("Send", 60), new TextColumn("Guid", 1));
                table.ColumnModel.Columns[4].Visible = false;
                var rows = new Row[2];
                for (int i = 0; i < rows.Length; i++)
                {
                    rows[i] = new Row();
                    rows[i].Cells.AddRange(new[] { new Cell("", i == 0), new Cell("screen" + i), new Cell(0), new Cell("Send"), new Cell(8280 + i) });
                }
                table.TableModel = new TableModel(rows) { RowHeight = 21 };
                table.EndUpdate();
                form.Show();

                Assert.Equal(2, table.Rows.Count);
                Assert.False(table.Columns[4].Visible);
                Assert.Equal("8281", table.TableModel.Rows[1].Cells[4].Text);
                Assert.Equal(1, table.TableModel.Rows[1].Cells[0].Row.Index);

                table.BeginUpdate();
                table.TableModel.Rows[1].Cells[2].Data = 40;
                table.TableModel.Rows[1].Cells[1].Text = "sent";
                table.EndUpdate();
                Assert.Equal(40, table.Rows[1].Cells[2].Value);
                Assert.Equal("sent", table.Rows[1].Cells[1].Value);

                // A check made in the grid reaches the model's cell and raises CellCheckChanged.
                Cell changed = null;
                table.CellCheckChanged += (sender, e) => changed = e.Cell;
                table.Rows[1].Cells[0].Value = true;
                Assert.Same(table.TableModel.Rows[1].Cells[0], changed);
                Assert.True(table.TableModel.Rows[1].Cells[0].Checked);
                table.TableModel.Rows[0].Cells[0].Checked = false;
                Assert.Equal(false, table.Rows[0].Cells[0].Value);
            }
        }

        // zlib.compress(b"LedshowYQ settings <xml/> LedshowYQ settings", 9) of the reference zlib
        private static readonly byte[] ReferenceZlib =
        {
            0x78, 0xDA, 0xF3, 0x49, 0x4D, 0x29, 0xCE, 0xC8, 0x2F, 0x8F, 0x0C, 0x54, 0x28, 0x4E, 0x2D, 0x29, 0xC9, 0xCC, 0x4B,
            0x2F, 0x56, 0xB0, 0xA9, 0xC8, 0xCD, 0xD1, 0xB7, 0x53, 0xF0, 0xC1, 0x90, 0x01, 0x00, 0x6D, 0x9F, 0x10, 0x5D
        };

        private static byte[] Inflate(byte[] data)
        {
            var output = new MemoryStream();
            using (var z = new zlib.ZOutputStream(output))
            {
                z.Write(data, 0, data.Length);
            }
            return output.ToArray();
        }

        [Fact]
        public void ZOutputStreamReadsAndWritesZlibData()
        {
            Assert.Equal("LedshowYQ settings <xml/> LedshowYQ settings", Encoding.ASCII.GetString(Inflate(ReferenceZlib)));

            byte[] text = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("<ConfigSettings a=\"1\"/>", 500)));
            var compressed = new MemoryStream();
            using (var z = new zlib.ZOutputStream(compressed, -1))
            {
                z.Write(text, 0, 1000);
                z.Write(text, 1000, text.Length - 1000);
            }
            byte[] data = compressed.ToArray();
            Assert.True(data.Length < text.Length / 10);
            Assert.Equal(text, Inflate(data));

            data[data.Length - 1] ^= 1;
            Assert.Throws<IOException>(() => Inflate(data));
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void FtpClientUploadsAndManagesFilesOnAServer()
        {
            string root = Path.Combine(Path.GetTempPath(), "ledshow-ftp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            int port = FreePort();
            // a local FTP server (Debian's python3-pyftpdlib) that lets user "led" write under root
            var server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -u led -P pw -d " + root) { UseShellExecute = false, RedirectStandardError = true });
            try
            {
                server.BeginErrorReadLine();
                FTPClient client = null;
                for (int i = 0; i < 100 && client == null; i++)
                {
                    try
                    {
                        var candidate = new FTPClient("127.0.0.1", port);
                        candidate.Login("led", "pw");
                        client = candidate;
                    }
                    catch (FTPException)
                    {
                        Thread.Sleep(100);
                    }
                }
                Assert.NotNull(client);
                client.AutoPassiveIPSubstitution = true;
                client.ConnectMode = FTPConnectMode.PASV;
                client.TransferType = FTPTransferType.BINARY;
                Assert.True(client.IsConnected);

                string local = Path.Combine(root, "..", Path.GetFileName(root) + ".bin");
                byte[] content = new byte[100000];
                new Random(1).NextBytes(content);
                File.WriteAllBytes(local, content);
                // An upload cut short is continued by Resume and Put, as FtpUtils.UploadFile does.
                client.MkDir("/program");
                File.WriteAllBytes(Path.Combine(root, "program", "a.bin"), content.Take(30000).ToArray());
                client.ChDir("/program");
                client.Resume();
                client.Put(local, "a.bin", true);
                Assert.Equal(content.LongLength, client.Size("a.bin"));
                Assert.Equal(content, File.ReadAllBytes(Path.Combine(root, "program", "a.bin")));
                Assert.True(client.Exists("a.bin"));
                client.Rename("a.bin", "b.bin");
                Assert.Contains("b.bin", string.Join(",", client.Dir("/program")));
                client.Delete("b.bin");
                Assert.False(client.Exists("b.bin"));

                // FtpUtils retries only on errors that come from the FTP library.
                FTPException refused = Assert.Throws<FTPException>(() => client.MkDir("/program"));
                Assert.Equal("edtFTPnet", refused.Source);
                client.Quit();
                Assert.False(client.IsConnected);
                File.Delete(local);
            }
            finally
            {
                server.Kill();
                server.WaitForExit(5000);
                Directory.Delete(root, true);
            }
        }
    }
}
