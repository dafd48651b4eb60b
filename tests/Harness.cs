using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh working folder, registry key and current folder for each test, and the real Main form
/// driven through its own controls and menus. Modal forms that open meanwhile are answered in turn.
/// </summary>
public class Harness : IDisposable
{
    public static readonly Encoding Win1251 = Encoding.GetEncoding(1251);
    public readonly string Work, Cwd;
    public SmartDeviceProject1.Main Main;
    /// <summary>Caption and text of each modal form seen, in order.</summary>
    public readonly List<string> Seen = new List<string>();
    readonly Queue<Action<Form>> replies = new Queue<Action<Form>>();
    readonly HashSet<Form> handled = new HashSet<Form>();
    readonly Timer timer = new Timer { Interval = 50 };

    public Harness()
    {
        Work = Path.Combine(Path.GetTempPath(), "work" + Guid.NewGuid().ToString("N")) + "/";
        Cwd = Path.Combine(Path.GetTempPath(), "cwd" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Work + "reservMail");
        Directory.CreateDirectory(Cwd);
        Environment.CurrentDirectory = Cwd;
        Environment.SetEnvironmentVariable("STUBS_LOG", Cwd + "/stubs.log");
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\L.Soft", false);
        Set("PathSaveNowZ", Work); Set("KodFileEx", "001"); Set("UserName", "agent");
        timer.Tick += (s, e) => Answer();
        timer.Start();
    }

    public static RegistryKey RegKey(string corp = "") { return Registry.CurrentUser.CreateSubKey(@"Software\L.Soft\Mobile" + corp); }
    public void Set(string name, object value) { RegKey().SetValue(name, value); }
    public void Write(string name, string text) { Directory.CreateDirectory(Path.GetDirectoryName(Work + name)); File.WriteAllText(Work + name, text, Win1251); }
    public string Read(string name) { return File.ReadAllText(Work + name, Win1251); }
    public string ReadUtf8(string name) { return File.ReadAllText(Work + name, Encoding.UTF8); }

    public const string Clients =
        "ООО Ромашка|1500,00|K01|Опт|Организация\\Отсрочка плат.=30;Район=Центр;\n" +
        "ИП Сидоров|-200,50|K02|Опт|\n" +
        "(!)ООО Должник|-9000|K03|Опт|Район=Центр;\n";
    public const string Products =
        "@Хлеб\n" +
        "Батон белый;шт;10;20,00;T01;Цены\\Опт:18,50;Цены\\Реализация:20,00;Группы\\Хлеб:Белый;\n" +
        "Хлеб черный;шт;5;15,00;T02;Цены\\Опт:13,00;Цены\\Реализация:15,00;Акция;\n" +
        "Лаваш;шт;0;30,00;T03;Цены\\Реализация:30,00;\n" +
        "@Молоко\n" +
        "Молоко 1л;шт;20;50,00;T04;Цены\\Опт:45,00;Цены\\Реализация:50,00;\n";

    /// <summary>Writes the two reference files and opens Main as Program does.</summary>
    public void Start(string clients = Clients, string products = Products)
    {
        if (clients != null) Write("spr_kl.txt", clients);
        if (products != null) Write("spr_tov.txt", products);
        Open();
    }

    public void Open()
    {
        Main = new SmartDeviceProject1.Main();
        Main.Show();
        Application.DoEvents();
    }

    /// <summary>Queues answers for the modal forms that the next steps open.</summary>
    public void Reply(params Action<Form>[] answers) { foreach (var a in answers) replies.Enqueue(a); }
    public static readonly Action<Form> Yes = f => Press(f, "Yes");
    public static readonly Action<Form> No = f => Press(f, "No");
    public static readonly Action<Form> Ok = f => Press(f, "OK");

    public static void Press(Form f, string text)
    {
        f.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
    }

    void Answer()
    {
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
        {
            if (!f.Modal || handled.Contains(f) || !f.Visible) continue;
            handled.Add(f);
            var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            Seen.Add(f.Text + ": " + (text == null ? "" : text.GetValue(f)));
            if (replies.Count > 0) replies.Dequeue()(f); else f.Close();
        }
    }

    public T Control<T>(string name) where T : Control { return (T)Main.Controls.Find(name, true)[0]; }

    /// <summary>Menu item reached by its texts from the main menu, e.g. Item("меню", "Отправить все").</summary>
    public MenuItem Item(params string[] path)
    {
        Menu menu = Main.Menu;
        MenuItem item = null;
        foreach (string text in path)
        {
            item = menu.MenuItems.Cast<MenuItem>().First(m => m.Text.Trim() == text);
            menu = item;
        }
        return item;
    }

    /// <summary>Raises Popup, as opening the submenu does.</summary>
    public static void Popup(MenuItem item)
    {
        typeof(MenuItem).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { EventArgs.Empty });
    }

    /// <summary>A user's click on a check box, which toggles it and raises Click.</summary>
    public static void Tick(CheckBox box)
    {
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
    }

    public void Click(MenuItem item) { item.PerformClick(); Application.DoEvents(); }

    public void ChooseClient(string name)
    {
        var combo = Control<ComboBox>("comboKlient");
        combo.SelectedIndex = combo.Items.Cast<object>().ToList().FindIndex(o => o.ToString().Split('|')[0].Trim() == name);
        Application.DoEvents();
    }

    public void ChooseGroup(string name) { Control<ComboBox>("ComboGrTov").SelectedItem = name; Application.DoEvents(); }

    public ListView List { get { return Control<ListView>("ListTovar"); } }
    public ListViewItem Row(string name) { return List.Items.Cast<ListViewItem>().First(i => i.Text == name); }

    /// <summary>Focuses the product row, then presses keypad keys (digits, ",", "<" back, "х" clear).</summary>
    public void Key(string product, params string[] keys)
    {
        var row = Row(product);
        List.FocusedItem = row;
        row.Selected = true;
        Application.DoEvents();
        foreach (string k in keys)
            Main.Controls.Find("panelStilus", true)[0].Controls.OfType<Button>().First(b => b.Text == k).PerformClick();
        Application.DoEvents();
    }

    /// <summary>Whether the FTP retry timer is armed.</summary>
    public bool RetryArmed { get { return RetryTimer.Enabled; } }
    Timer RetryTimer { get { return (Timer)typeof(SmartDeviceProject1.Main).GetField("timerFTPotpr", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main); } }
    /// <summary>One tick of the retry timer, as when its ten minutes are up.</summary>
    public void RetryTick() { typeof(Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(RetryTimer, new object[] { EventArgs.Empty }); }

    /// <summary>Lines the stand-ins of stubs/ wrote to $STUBS_LOG, waiting up to 5 s for count of them.</summary>
    public string[] StubCalls(int count)
    {
        for (int i = 0; i < 50 && Calls().Length < count; i++) System.Threading.Thread.Sleep(100);
        return Calls();
    }
    string[] Calls() { return File.Exists(Cwd + "/stubs.log") ? File.ReadAllLines(Cwd + "/stubs.log") : new string[0]; }

    public string Status { get { return Control<Label>("labelFullName").Text; } }

    /// <summary>Saves the order through the first "ОК" item whose text starts with prefix.</summary>
    public void Save(string prefix = "Товарный чек")
    {
        var ok = Item("ОК");
        Popup(ok);
        Click(ok.MenuItems.Cast<MenuItem>().First(m => m.Text.StartsWith(prefix)));
    }

    /// <summary>Two loaves for ИП Сидоров, saved through the first "ОК" item.</summary>
    public void OrderBread()
    {
        ChooseClient("ИП Сидоров");
        ChooseGroup("Хлеб");
        Key("Батон белый", "2");
        Save();
    }

    public void Dispose()
    {
        timer.Stop();
        if (Main != null) { Main.Close(); Main.Dispose(); }
        Application.DoEvents();
        Environment.CurrentDirectory = Path.GetTempPath();
        Directory.Delete(Work, true);
        Directory.Delete(Cwd, true);
    }
}
