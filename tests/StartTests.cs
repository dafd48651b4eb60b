/*
 * Covers start-up of the main form: loading clients, product groups, print and save menus from the
 * work folder's files and settings, configuration when files are missing, and reopening with
 * changed settings. Harness.Set and RegKey put values into the registry before Start or Open, and
 * the main form reads them only while opening. That is why settings changes are checked after
 * Close and Open. Message boxes the form shows land in h.Seen, and Reply answers dialogs in the
 * order they appear.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>Start, settings, client tree, exit.</summary>
public class StartTests
{
    [Fact]
    public void Start_LoadsClientsGroupsPrintItemsAndNumberedSaveItems()
    {
        using (var h = new Harness())
        {
            // Each "Нумер." key with a non-empty value adds a save item to the OK menu. Here
            // "Нумер. 2" is empty and is left out.
            h.Write("spr_nast.txt", "[Главные]\nНумер. 1=1\nНумер. 2=\nНумер. 3=x\n");
            h.Write("blanks/schet.html", "<p>[КЛИЕНТ]</p>");
            h.Start();
            // Each combo entry holds the client name before the first '|'.
            var clients = h.Control<ComboBox>("comboKlient").Items.Cast<object>().Select(o => o.ToString().Split('|')[0].Trim()).ToArray();
            Assert.Equal(new[] { "ООО Ромашка", "ИП Сидоров", "(!)ООО Должник" }, clients);
            Assert.Equal(new object[] { "Хлеб", "Молоко" }, h.Control<ComboBox>("ComboGrTov").Items.Cast<object>().ToArray());
            Assert.Contains(h.Item("меню").MenuItems.Cast<MenuItem>(), m => m.Text == "Печатать schet.html");
            var ok = h.Item("ОК").MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray();
            // The built-in items come first, then a separator, then the numbered items in file
            // order.
            Assert.Equal(new[] { "Товарный чек (авто)", "-", "Счет-фактура (min)", "Нумер. 1", "Нумер. 3" }, ok);
            Assert.Equal("можно приступить к работе", h.Status);
            Assert.Empty(h.Seen);
        }
    }

    [Fact]
    public void Start_InitIniNamesTheEnterpriseTitleAndSettingsKey()
    {
        // init.ini is read from beside the program assembly, so the finally block removes it and
        // later tests start without it.
        string ini = Path.Combine(Path.GetDirectoryName(typeof(SmartDeviceProject1.Main).Assembly.Location), "init.ini");
        try
        {
            using (var h = new Harness())
            {
                File.WriteAllText(ini, "Версия=2\nПредприятие=Фирма\n", Harness.Win1251);
                // The root key points nowhere and the subkey named after the enterprise points to
                // the work folder. Loading three clients shows the subkey was used.
                Harness.RegKey().SetValue("PathSaveNowZ", "/nowhere/");
                Harness.RegKey(@"\Фирма").SetValue("PathSaveNowZ", h.Work);
                h.Start();
                Assert.Equal("L.Soft Фирма", h.Main.Text);
                Assert.Equal(3, h.Control<ComboBox>("comboKlient").Items.Count);
            }
        }
        finally { File.Delete(ini); }
    }

    [Fact]
    public void Start_WithoutClientsFile_SaysSoAndOpensConnectionSettingsThatSave()
    {
        using (var h = new Harness())
        {
            // With no saved path the form finds no files.
            Harness.RegKey().DeleteValue("PathSaveNowZ");
            // Ok closes the message about the missing files, and the second handler fills the
            // connection settings dialog.
            h.Reply(Harness.Ok, f =>
            {
                var s = (SydeTo.nastr)f;
                Assert.Equal("001", s.textBoxKodFile.Text);
                // The FTP address box is enabled only while auto-FTP is ticked.
                Assert.False(s.textIPServerFTP.Enabled);
                Harness.Tick(s.checkAutoFTP);
                Assert.True(s.textIPServerFTP.Enabled);
                s.textBoxSaveZOtpr.Text = h.Work;
                s.textIPServerFTP.Text = "127.0.0.1";
                Harness.Press(f, "Сохранить");
            });
            h.Start(null, null);
            Assert.Equal("Требуется настройка: Программа не нашла необходимых файлов, сейчас выйдет диалог настройки, далее нужно перезагрузить программу", h.Seen[0]);
            Assert.Equal(h.Work, Harness.RegKey().GetValue("PathSaveNowZ"));
            Assert.Equal("127.0.0.1", Harness.RegKey().GetValue("IPServerFTP"));
            // Booleans are stored in the registry as the strings True or False.
            Assert.Equal("True", Harness.RegKey().GetValue("AutoFTP"));
            Assert.Empty(h.Control<ComboBox>("comboKlient").Items);
        }
    }

    [Fact]
    public void Start_ProductFileMissingOrShortLine_StopsWithMessage()
    {
        using (var h = new Harness())
        {
            // A clients file but no product file stops loading with the first message only.
            h.Start(Harness.Clients, null);
            Assert.Equal(new[] { "Требуется повторная синхронизация: Программа не нашла файл для работы с товаром" }, h.Seen);
            Assert.Empty(h.Control<ComboBox>("ComboGrTov").Items);
        }
        using (var h = new Harness())
        {
            // A product line with only three fields counts as an error in the file.
            h.Start(Harness.Clients, "@Хлеб\nБатон;шт;10\n");
            Assert.Equal(new[] { "Требуется повторная синхронизация: Ошибки в файле товаров! нажать получить все" }, h.Seen);
        }
    }

    [Fact]
    public void MainSettings_SaveToRegistryAndApplyOnNextStart()
    {
        using (var h = new Harness())
        {
            h.Start();
            h.Reply(f =>
            {
                var s = (SydeTo.nastrOsnov)f;
                Harness.Tick(s.checkTree);
                // The tree attribute box is enabled only while the tree checkbox is ticked.
                Assert.True(s.texttreeNastrKl.Enabled);
                s.texttreeNastrKl.Text = "Район";
                s.textListFontSize.Text = "10";
                s.textMenuOK.Text = "авто";
                Harness.Tick(s.checkNotAutoOtprav);
                Harness.Press(f, "Сохранить");
            });
            h.Click(h.Item("меню", "Настройки", "Основные"));
            Assert.True(h.Control<Button>("butTreeKlient").Visible);
            Assert.Equal("True", Harness.RegKey().GetValue("checkTree"));
            Assert.Equal("True", Harness.RegKey().GetValue("checkNotAutoOtprav"));
            // Font size and the menu filter take effect only when the form is opened again.
            h.Main.Close();
            h.Set("AutoFTP", true);
            h.Open();
            Assert.Equal(10f, h.List.Font.Size);
            // The filter "авто" keeps only the OK items whose text contains it.
            Assert.Equal(new[] { "Товарный чек (авто)" }, h.Item("ОК").MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray());
            Assert.True(h.Control<Button>("butTreeKlient").Visible);
            h.Reply(Harness.No);
            // With automatic sending turned off, the order stays in the working folder even though
            // FTP is on.
            h.OrderBread();
            Assert.Single(Directory.GetFiles(h.Work, "????????.001"));
            Assert.Equal("Файл заявки сохранен", h.Status);
            // Exactly two messages are expected in total.
            Assert.Single(h.Seen.Skip(1));
        }
    }

    [Fact]
    public void MainSettings_LargeButtonsAndWindows7Layout()
    {
        using (var h = new Harness())
        {
            h.Set("checkBoldButt", true);
            h.Set("checkWin7", true);
            h.Start();
            Assert.True(h.Control<Panel>("panelBolt").Visible);
            Assert.False(h.Control<Panel>("panelStilus").Visible);
            h.Main.Width = 700;
            Application.DoEvents();
            // With the Windows 7 layout each button is a fourteenth of the form's width: 700/14 =
            // 50.
            Assert.Equal(700 / 14, h.Control<Button>("button1").Width);
        }
    }

    [Fact]
    public void ClientTree_NodePerAttributeValueFiltersClients()
    {
        using (var h = new Harness())
        {
            h.Set("checkTree", true);
            h.Set("texttreeNastrKl", "Район");
            // Only this client gets the value Север for the attribute.
            h.Start(Harness.Clients.Replace("ИП Сидоров|-200,50|K02|Опт|", "ИП Сидоров|-200,50|K02|Опт|Район=Север;"));
            h.Control<Button>("butTreeKlient").PerformClick();
            var tree = h.Control<TreeView>("treeKlient");
            // The tree starts with an empty node and "все", followed by one node per attribute
            // value.
            Assert.Equal(new[] { "", "все", "Центр", "Север" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            tree.Focus();
            // Choosing a value keeps only the clients that have it and hides the tree again.
            tree.SelectedNode = tree.Nodes[2];
            Application.DoEvents();
            var combo = h.Control<ComboBox>("comboKlient");
            Assert.Equal(new[] { "ООО Ромашка", "(!)ООО Должник" }, combo.Items.Cast<object>().Select(o => o.ToString().Split('|')[0].Trim()).ToArray());
            Assert.False(tree.Visible);
            h.Control<Button>("butTreeKlient").Focus();
            h.Control<Button>("butTreeKlient").PerformClick();
            tree.Focus();
            tree.SelectedNode = tree.Nodes[1];
            Application.DoEvents();
            // "все" brings back all three clients.
            Assert.Equal(3, combo.Items.Count);
        }
    }

    [Fact]
    public void ClientTree_WithoutAttributeField_SaysSo()
    {
        using (var h = new Harness())
        {
            h.Set("checkTree", true);
            h.Set("texttreeNastrKl", "Район");
            // A client line with no attribute field leaves nothing to build the tree from.
            h.Start("ИП Сидоров|-200,50|K02|Опт\n");
            h.Control<Button>("butTreeKlient").PerformClick();
            Assert.Equal("Ошибка: Ошибка, т.к. нет данных для построения меню, необходима настройка КПК сервера", h.Seen.Single());
            Assert.False(h.Control<TreeView>("treeKlient").Visible);
        }
    }

    [Fact]
    public void Exit_ClosesOnlyAfterYes()
    {
        using (var h = new Harness())
        {
            h.Start();
            // No keeps the form open, and only Yes closes it.
            h.Reply(Harness.No);
            h.Click(h.Item("меню", "Выход из программы"));
            Assert.True(h.Main.Visible);
            h.Reply(Harness.Yes);
            h.Click(h.Item("меню", "Выход из программы"));
            Assert.False(h.Main.Visible);
        }
    }
}
