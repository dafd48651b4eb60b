/*
 * Checks FTP sending and receiving end to end against a local FtpServer. It covers an order saved
 * with automatic FTP, the retry timer after a failed send, "Отправить все" and "Отправить все
 * за..", the hand-off to kpkftpOtpr.exe under checkWin7, and "Получить все" with plain and ZIP
 * lists. Each test lays out files in the working folder or on the server and drives the menus
 * through Harness. Answers for modal forms are queued in advance, and afterwards both folders are
 * compared.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>Orders sent by FTP, "send all", "receive all" (plain and ZIP).</summary>
public class FtpTests
{
    /// <summary>
    /// Copies in reservMail are named MMddHHmm plus the file code, so this prefix picks out today's
    /// copies. For example, a copy saved today at 09:00 is Today + "0900.001".
    /// </summary>
    static string Today { get { return DateTime.Now.ToString("MMdd"); } }

    [Fact]
    public void SaveWithFtp_UploadsOrderUnderItsOwnNameAndGpsFiles()
    {
        using (var ftp = new FtpServer())
        using (var h = new Harness())
        {
            FtpServer.Configure(h);
            h.Write("G0001.zip001", "gps");
            h.Start();
            // With AutoFTP on, choosing a client first asks whether to fetch stock (see
            // OrderTests). No declines it, so only the save is under test.
            h.Reply(Harness.No);
            h.OrderBread();
            // The uploaded name is the same as the copy's name in reservMail: eight digits plus
            // .001 from KodFileEx.
            string name = Path.GetFileName(Directory.GetFiles(h.Work + "reservMail", "????????.001").Single());
            string sent = File.ReadAllText(ftp.Root + "upload/" + name, Harness.Win1251);
            Assert.StartsWith("@K02;авто|TimeStart=", sent);
            Assert.EndsWith("|\nT01;18,50;2;\n", sent.Replace("\r", ""));
            // A successful upload removes the order file and the GPS file from the working folder,
            // and the GPS file goes to upload/GPS.
            Assert.False(File.Exists(h.Work + name));
            Assert.Equal("gps", File.ReadAllText(ftp.Root + "upload/GPS/G0001.zip001"));
            Assert.False(File.Exists(h.Work + "G0001.zip001"));
            Assert.False(h.RetryArmed);
            // Seen[0] is the stock question, and no other form, such as an error, may follow it.
            Assert.Empty(h.Seen.Skip(1));
        }
    }

    [Fact]
    public void SaveWithFtp_ServerDown_SaysSoArmsRetryThatSendsLater()
    {
        using (var h = new Harness())
        {
            FtpServer.Configure(h);
            h.Start();
            h.Reply(Harness.No);
            h.OrderBread();
            // Seen[0] is the stock question that was answered No, and Seen[1] is the failure
            // notice, since no server is running yet.
            Assert.Equal("Данные НЕ отправлены!: Отправка данных закончилась неудачно, программа сделает попытку отправить данные позже", h.Seen[1]);
            string name = Path.GetFileName(Directory.GetFiles(h.Work, "????????.001").Single());
            Assert.True(h.RetryArmed);
            // The server starts only now, so the simulated tick finds it running. Yes is queued
            // for any question the retried send shows.
            using (var ftp = new FtpServer())
            {
                h.Reply(Harness.Yes);
                h.RetryTick();
                Assert.True(File.Exists(ftp.Root + "upload/" + name));
                Assert.False(File.Exists(h.Work + name));
                Assert.False(h.RetryArmed);
            }
        }
    }

    [Fact]
    public void SendAll_PutsBackUnconfirmedCopiesAndSendsOrdersPaymentsAndReport()
    {
        using (var ftp = new FtpServer())
        using (var h = new Harness())
        {
            FtpServer.Configure(h);
            h.Set("ActFTP", true);
            // Only names of eight digits, or K plus ten digits, that carry the .001 code are
            // expected to go. abcd.001 has letters, 12010101.002 has another code, and zakaz.ini
            // stays until the second round.
            h.Write("12010101.001", "order");
            h.Write("K1201010101.001", "payment");
            h.Write("abcd.001", "other");
            h.Write("12010101.002", "other code");
            h.Write("zakaz.ini", "ini");
            // The 0900 copy is missing from repDost.txt, so it counts as unconfirmed and must be
            // put back and sent. The 0901 copy is listed there and must not be sent.
            h.Write("reservMail/" + Today + "0900.001", "unconfirmed");
            h.Write("reservMail/" + Today + "0901.001", "confirmed");
            h.Write("repDost.txt", Today + "0901.001\n");
            // Today's report, named with the user name agent set by Harness. It goes to
            // upload/reports but also stays locally.
            h.Write("список" + Today + " agent.html", "<p>список</p>");
            h.Start();
            h.Reply(Harness.Yes);
            h.Click(h.Item("меню", "Отправить все"));
            // Ordinal order puts digits first, then upper case, then lower case. This gives fixed
            // places to GPS and reports, the two folders FtpServer made.
            Assert.Equal(new[] { "12010101.001", Today + "0900.001", "GPS", "K1201010101.001", "reports" },
                Directory.GetFileSystemEntries(ftp.Root + "upload").Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray());
            Assert.Equal("unconfirmed", File.ReadAllText(ftp.Root + "upload/" + Today + "0900.001"));
            Assert.Equal("<p>список</p>", File.ReadAllText(ftp.Root + "upload/reports/список" + Today + " agent.html", Harness.Win1251));
            Assert.Equal(new[] { "12010101.002", "abcd.001", "spr_kl.txt", "spr_tov.txt", "zakaz.ini", "список" + Today + " agent.html" },
                Directory.GetFiles(h.Work).Select(Path.GetFileName).Where(n => n != "repDost.txt").OrderBy(n => n, StringComparer.Ordinal).ToArray());
            Assert.Equal("все файлы успешно отправлены", h.Status);

            // Once both of today's copies are listed as confirmed, a second send also uploads
            // zakaz.ini, which the first send left in place, and removes it locally.
            h.Write("repDost.txt", Today + "0900.001\n" + Today + "0901.001\n");
            h.Reply(Harness.Yes);
            h.Click(h.Item("меню", "Отправить все"));
            Assert.Equal("ini", File.ReadAllText(ftp.Root + "upload/zakaz.ini"));
            Assert.False(File.Exists(h.Work + "zakaz.ini"));
        }
    }

    [Fact]
    public void SendAllForDay_PutsBackThatDaysCopies()
    {
        using (var ftp = new FtpServer())
        using (var h = new Harness())
        {
            FtpServer.Configure(h);
            DateTime yesterday = DateTime.Now.AddDays(-1);
            string name = yesterday.ToString("MMdd") + "1000.001";
            h.Write("reservMail/" + name, "yesterday");
            // An empty repDost.txt confirms nothing, so yesterday's copy is unconfirmed and must
            // be sent.
            h.Write("repDost.txt", "");
            h.Start();
            h.Reply(Harness.Yes);
            // The day's submenu item is found by its short date text in the current culture.
            h.Click(h.Item("меню", "Отправить все за..", yesterday.ToShortDateString()));
            Assert.Equal("yesterday", File.ReadAllText(ftp.Root + "upload/" + name));
        }
    }

    [Fact]
    public void SendAll_MissingUploadFolderArmsRetry_Windows7HandsOver()
    {
        using (var ftp = new FtpServer())
        using (var h = new Harness())
        {
            FtpServer.Configure(h);
            // The server has no "nope" folder, so changing into it fails.
            h.Set("FolderUploadFTP", "nope");
            h.Write("12010101.001", "order");
            h.Start();
            // Declining the send question leaves the timer off; only a failed attempt arms it.
            h.Reply(Harness.No);
            h.Click(h.Item("меню", "Отправить все"));
            Assert.False(h.RetryArmed);
            h.Reply(Harness.Yes);
            h.Click(h.Item("меню", "Отправить все"));
            Assert.True(h.RetryArmed);
            Assert.True(File.Exists(h.Work + "12010101.001"));
        }
        using (var h = new Harness())
        {
            // A second harness with no server at all. With checkWin7 set, both menu items start
            // kpkftpOtpr.exe instead of transferring themselves, and their command lines are read
            // from the log under Cwd.
            h.Set("checkWin7", true);
            h.Set("AutoFTP", true);
            h.Start();
            h.Reply(Harness.Yes, Harness.Yes);
            h.Click(h.Item("меню", "Отправить все"));
            h.Click(h.Item("меню", "Получить все"));
            // Sorting by length fixes the order of the two lines, because the launches may be
            // logged in either order.
            Assert.Equal(new[] { "kpkftpOtpr.exe ", "kpkftpOtpr.exe -otpravka" }, h.StubCalls(2).OrderBy(l => l.Length).ToArray());
        }
    }

    [Fact]
    public void ReceiveAll_FetchesListsReloadsFormAndOpensShortageReport()
    {
        using (var ftp = new FtpServer())
        using (var h = new Harness())
        {
            FtpServer.Configure(h);
            File.WriteAllText(ftp.Root + "download/spr_kl.txt", "Новый клиент|5|N01|Опт|\n", Harness.Win1251);
            File.WriteAllText(ftp.Root + "download/spr_tov.txt", "@Сыр\nГауда;кг;3;500,00;S01;Цены\\Опт:450,00;\n", Harness.Win1251);
            h.Write("RepNot.html", "<p>нет</p>");
            h.Start();
            h.Reply(Harness.Yes);
            h.Click(h.Item("меню", "Получить все"));
            // The name is the text before the first '|' of the client line.
            Assert.Equal("Новый клиент", h.Control<ComboBox>("comboKlient").Items.Cast<object>().Single().ToString().Split('|')[0].Trim());
            Assert.Equal(new object[] { "Сыр" }, h.Control<ComboBox>("ComboGrTov").Items.Cast<object>().ToArray());
            // Substring(5) skips "@Сыр" and its line break, five characters in all, leaving the
            // received product line.
            Assert.Equal("Гауда;кг;3;500,00;S01;Цены\\Опт:450,00;\n", h.Read("spr_tov.txt").Substring(5).Replace("\r", ""));
            Assert.Equal(new[] { "iexplore.exe " + h.Work + "RepNot.html" }, h.StubCalls(1));
            h.ChooseClient("Новый клиент");
            h.ChooseGroup("Сыр");
            // Новый клиент uses the Опт column, so Гауда shows 450,00 from Цены\Опт rather than
            // its base price of 500,00.
            Assert.Equal("450,00", h.Row("Гауда").SubItems[2].Text);
        }
    }

    [Fact]
    public void ReceiveAll_OnlyOneListArrives_ReloadsBothWithoutDuplicates()
    {
        using (var ftp = new FtpServer())
        using (var h = new Harness())
        {
            FtpServer.Configure(h);
            File.WriteAllText(ftp.Root + "download/spr_kl.txt", "Новый клиент|5|N01|Опт|\n", Harness.Win1251);
            h.Start();
            h.Reply(Harness.Yes);
            h.Click(h.Item("меню", "Получить все"));
            // Only spr_kl.txt arrived, yet the groups are still the local Хлеб and Молоко, each
            // listed once.
            Assert.Equal(new object[] { "Хлеб", "Молоко" }, h.Control<ComboBox>("ComboGrTov").Items.Cast<object>().ToArray());

            File.Delete(ftp.Root + "download/spr_kl.txt");
            File.WriteAllText(ftp.Root + "download/spr_tov.txt", "@Сыр\nГауда;кг;3;500,00;S01;Цены\\Опт:450,00;\n", Harness.Win1251);
            h.ChooseClient("Новый клиент");
            h.ChooseGroup("Хлеб");
            // This quantity is entered before receiving. The total of 0,00 afterwards shows it
            // does not survive the reload.
            h.Key("Батон белый", "2");
            h.Reply(Harness.Yes);
            h.Click(h.Item("меню", "Получить все"));
            Assert.Single(h.Control<ComboBox>("comboKlient").Items);
            Assert.Equal(new object[] { "Сыр" }, h.Control<ComboBox>("ComboGrTov").Items.Cast<object>().ToArray());
            h.Click(h.Item("∑"));
            Assert.EndsWith(" 0,00", h.Status);
        }
    }

    [Fact]
    public void ReceiveAllZip_ExtractsInsideWorkingFolderOnly()
    {
        using (var ftp = new FtpServer())
        using (var h = new Harness())
        {
            FtpServer.Configure(h);
            h.Set("ZIPyes", true);
            string outside = "outside" + Guid.NewGuid().ToString("N") + ".txt";
            using (var zip = ZipFile.Open(ftp.Root + "download/spr.zip", ZipArchiveMode.Create))
            {
                Entry(zip, "spr_kl.txt", "Архивный клиент|0|Z01|Опт|\n");
                Entry(zip, "spr_tov.txt", "@Чай\nЗеленый;уп;4;90,00;Z1;\n");
                Entry(zip, "blanks/chek.html", "<p>[КЛИЕНТ]</p>");
                // This entry's name climbs out of the base folder. The extracted file must not
                // appear in the temp folder, which is the parent of the working folder.
                Entry(zip, "../" + outside, "escape");
            }
            // These old files must be gone afterwards: only the two lists stay as files. GetFiles
            // ignores the reservMail and blanks folders.
            h.Write("repDost.txt", "old");
            h.Write("repNot.html", "old");
            h.Write("spr_nast.txt", "old");
            h.Start();
            h.Reply(Harness.Yes);
            h.Click(h.Item("меню", "Получить все"));
            Assert.Equal(new[] { "spr_kl.txt", "spr_tov.txt" }, Directory.GetFiles(h.Work).Select(Path.GetFileName).OrderBy(n => n).ToArray());
            Assert.Equal("<p>[КЛИЕНТ]</p>", h.Read("blanks/chek.html"));
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), outside)));
            // The downloaded archive must not be left in the current folder.
            Assert.False(File.Exists(Path.Combine(h.Cwd, "spr.zip")));
            Assert.Equal("Архивный клиент", h.Control<ComboBox>("comboKlient").Items.Cast<object>().Single().ToString().Split('|')[0].Trim());
            Assert.Equal(new object[] { "Чай" }, h.Control<ComboBox>("ComboGrTov").Items.Cast<object>().ToArray());
        }
    }

    static void Entry(ZipArchive zip, string name, string text)
    {
        // Writes the entry in Windows-1251, the same encoding Harness uses for the local lists.
        using (var w = new StreamWriter(zip.CreateEntry(name).Open(), Harness.Win1251)) w.Write(text);
    }
}
