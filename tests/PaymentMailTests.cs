/*
 * Drives the payment dialog opened from the "Внести деньги" menu item, and the automatic mailing
 * of saved orders, through the Harness that runs the main form. Pay builds a handler for the modal
 * Money dialog. The handlers given to Reply answer the dialogs and message boxes in the order they
 * appear, so each click that opens a dialog uses up one handler. Results are checked only through
 * files in the work folder and reservMail, the FTP server's upload folder, the command lines
 * recorded by the stub programs and the messages the harness saw.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>Payments through the Money dialog, and orders sent by e-mail.</summary>
public class PaymentMailTests
{
    /// <summary>
    /// Returns a handler that checks the buyer label shows the chosen client, types the sum, and
    /// optionally picks an entity from the dialog's context menu by its exact text. It then presses
    /// the named button. The default button saves the payment, while "Х" closes the dialog without
    /// saving.
    /// </summary>
    static Action<Form> Pay(string sum, string entity = null, string button = "Записать")
    {
        return f =>
        {
            var money = (SydeTo.Money)f;
            Assert.Equal("ИП Сидоров", money.labelPokup.Text.Trim());
            money.textSumma.Text = sum;
            // First throws when no menu item has that text, so a misspelt entity fails here
            // instead of saving without one.
            if (entity != null) money.contextMenuUL.MenuItems.Cast<MenuItem>().First(m => m.Text == entity).PerformClick();
            Harness.Press(f, button);
        };
    }

    [Fact]
    public void Payment_SavedToKassaWithCopyAndEntity_NothingOnCloseEmptyOrZero()
    {
        using (var h = new Harness())
        {
            h.Start();
            h.ChooseClient("ИП Сидоров");
            // Three dialogs in turn: one closed with "Х", one with an empty sum and one with a
            // zero sum. None of them may write kassa.txt or a copy.
            h.Reply(Pay("10", null, "Х"), Pay(""), Pay("0"));
            for (int i = 0; i < 3; i++) h.Click(h.Item("меню", "Внести деньги"));
            Assert.False(File.Exists(h.Work + "kassa.txt"));
            Assert.Empty(Directory.GetFiles(h.Work + "reservMail"));

            h.Reply(Pay("150,50", "Счет-фактура (min)"));
            h.Click(h.Item("меню", "Внести деньги"));
            // The copy is named K plus ten characters with extension .001, and Single requires
            // exactly one such file.
            string copy = Directory.GetFiles(h.Work + "reservMail", "K??????????.001").Single();
            string date = DateTime.Now.ToShortDateString();
            // The header carries the entity code min, today's date and the copy's name without
            // extension. The sum is kept as typed, with its decimal comma.
            Assert.Equal("@K02;min;" + date + ";" + Path.GetFileNameWithoutExtension(copy) + "\n150,50\n", h.Read("kassa.txt").Replace("\r", ""));
            // The reserve copy has the same header but an empty name field.
            Assert.Equal("@K02;min;" + date + ";\n150,50\n", File.ReadAllText(copy, Harness.Win1251).Replace("\r", ""));
        }
    }

    [Fact]
    public void Payment_WithFtpOn_SentUnderItsOwnName()
    {
        using (var ftp = new FtpServer())
        using (var h = new Harness())
        {
            // FTP settings must be in place before Start, because the form reads them when it
            // opens.
            FtpServer.Configure(h);
            h.Start();
            // No answers the first prompt that appears before the payment dialog.
            h.Reply(Harness.No, Pay("99"));
            h.ChooseClient("ИП Сидоров");
            h.Click(h.Item("меню", "Внести деньги"));
            string name = Path.GetFileName(Directory.GetFiles(h.Work + "reservMail", "K??????????.001").Single());
            // The upload keeps the reserve copy's file name. With no entity picked, the header
            // carries авто.
            Assert.Equal("@K02;авто;" + DateTime.Now.ToShortDateString() + ";\n99\n", File.ReadAllText(ftp.Root + "upload/" + name, Harness.Win1251).Replace("\r", ""));
            // After the upload, nothing of that name is left in the working folder.
            Assert.False(File.Exists(h.Work + name));
        }
    }

    [Fact]
    public void Mail_StartsMailClientWithOrderAndDeletesItAfterConfirmation()
    {
        // The stub lies four folders above the test assembly, in stubs.
        string stub = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(PaymentMailTests).Assembly.Location), "../../../../stubs/tmail.exe"));
        using (var h = new Harness())
        {
            // As the start script does: Mono runs \windows\tmail.exe when a file of that literal name
            // is in the current folder and /windows/tmail.exe exists.
            Directory.CreateDirectory("/windows");
            // Inside sh's double quotes each doubled backslash becomes one, so the link is
            // literally named \windows\tmail.exe. WaitForExit makes sure both links exist before
            // the form starts.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("/bin/sh",
                "-c 'ln -sf " + stub + " \"\\\\windows\\\\tmail.exe\"; ln -sf " + stub + " /windows/tmail.exe'")
            { UseShellExecute = false, WorkingDirectory = h.Cwd }).WaitForExit();
            h.Set("AutoEMail", true);
            h.Set("EMail", "office@example.org");
            h.Set("AccountName", "Почта");
            h.Start();
            // The confirmation box only appears after the mail client has been started once, so
            // the order must still exist at that point.
            h.Reply(f => { Assert.Single(h.StubCalls(1)); Harness.Press(f, "OK"); });
            h.OrderBread();
            // The order is named with eight characters and .001. The attachment is the copy in the
            // working folder, not the one in reservMail.
            string file = h.Work + Path.GetFileName(Directory.GetFiles(h.Work + "reservMail", "????????.001").Single());
            string call = h.StubCalls(1).Single();
            // The " +" in the pattern allows one or more spaces between the client name and the
            // date.
            Assert.Matches("^tmail.exe -attach " + file + " -to office@example.org -subject ИП Сидоров +" + DateTime.Now.ToShortDateString(), call);
            Assert.EndsWith(" -body  -service Почта", call);
            Assert.Equal("Отправка: Пожалуйста! дождитесь отправки письма - нужно нажать <Отправить> , после отправки нажмите ОК", h.Seen.Single());
            // The order file is removed only after OK is pressed in the confirmation box.
            Assert.False(File.Exists(file));
        }
    }

    [Fact]
    public void Mail_WithoutMailClient_ShowsErrorAndKeepsOrder()
    {
        using (var h = new Harness())
        {
            h.Set("AutoEMail", true);
            h.Start();
            h.OrderBread();
            // No tmail stub is linked here, so starting the mail client fails and this single
            // error is shown.
            Assert.Equal(@"Ошибка!: Ошибка при при отправке почты! возможно также что не установлена программа: \windows\tmail.exe , требуется ручное вмешательство", h.Seen.Single());
            // The unsent order stays in the working folder.
            Assert.Single(Directory.GetFiles(h.Work, "????????.001"));
        }
    }
}
