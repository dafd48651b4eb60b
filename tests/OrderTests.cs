/*
 * Exercises the order screen through Harness: picking a client and group, the price chosen for
 * each product, and stock limits. It also covers the keypad and the + and -- items, the total,
 * saving to zakaz.txt with its copies, and cancelling. PriceClients and PriceProducts give one
 * client for each pricing case, so each case can be read from the price column.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>Client, group and prices, quantities, total, saving, cancelling.</summary>
public class OrderTests
{
    /// <summary>
    /// Each client line is name|debt|code|price column|extras. The extras here are a percent on
    /// Реализация and group allow and block lists.
    /// </summary>
    const string PriceClients =
        "Опт|0|C1|Опт|\n" +
        "Опт белый|0|C2|Опт(Хлеб\\Белый)|\n" +
        "Процент|0|C3|Опт|Процент Реализация по умолчанию=5;\n" +
        "Скидка|0|C4|Опт|\n" +
        "Без цен|0|C5||\n" +
        "Доступ|0|C6|Опт|Доступ.группы:Хлеб;\n" +
        "Блок|0|C7|Опт|Блокировать.группы:Хлеб;\n";
    /// <summary>
    /// Each product line is name;unit;stock;base price;code, followed by named prices, subgroups
    /// and markups. Молоко's Реализация price is written with a dot, which tells it apart from the
    /// base price 50,00 when it is shown.
    /// </summary>
    const string PriceProducts =
        "@Хлеб\n" +
        "Батон белый;шт;10;20,00;T01;Цены\\Опт:18,50;Цены\\Реализация:20,00;Группы\\Хлеб:Белый;\n" +
        "Хлеб черный;шт;5;15,00;T02;Цены\\Опт:13,00;Цены\\Реализация:15,00;Акция;\n" +
        "Лаваш;шт;0;30,00;T03;Цены\\Реализация:30,00;\n" +
        "@Молоко\n" +
        "Молоко 1л;шт;20;50,00;T04;Цены\\Опт:45,00;Цены\\Реализация:50.00;НаценкаСкидка\\C4 Опт:-10;\n";

    /// <summary>
    /// Returns each row as "name=price", with the price taken from column 2.
    /// </summary>
    static string[] Prices(Harness h) { return h.List.Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[2].Text).ToArray(); }

    [Fact]
    public void ChooseClient_ShowsDebtRedWhenNegativeAndRefusesBlocked()
    {
        using (var h = new Harness())
        {
            h.Start();
            var debt = h.Control<Label>("labelDolg");
            h.ChooseClient("ООО Ромашка");
            Assert.Equal("1500,00", debt.Text);
            Assert.Equal(Color.Black, debt.ForeColor);
            h.ChooseClient("ИП Сидоров");
            Assert.Equal("-200,50", debt.Text);
            Assert.Equal(Color.Red, debt.ForeColor);
            h.ChooseGroup("Хлеб");
            // Лаваш has stock 0, so with the default stock control only two of the three Хлеб
            // products are listed.
            Assert.Equal(2, h.List.Items.Count);
            h.ChooseClient("(!)ООО Должник");
            Assert.Equal("Отгрузка заблокирована!: Покупатель заблокирован! Неоплата по сроку!", h.Seen.Single());
        }
    }

    [Fact]
    public void ChooseClient_WithFtpOn_AsksToFetchStockFirst()
    {
        using (var h = new Harness())
        {
            h.Set("AutoFTP", true);
            h.Start();
            h.Reply(Harness.No);
            h.ChooseClient("ООО Ромашка");
            // Seen.Single shows this question is the only form. Answering No must still let the
            // product list load.
            Assert.Equal("Загрузка остатков: Обновить состояние склада с сервера?", h.Seen.Single());
            h.ChooseGroup("Хлеб");
            Assert.Equal(2, h.List.Items.Count);
        }
    }

    [Fact]
    public void Group_PricesFollowColumnSubgroupPercentMarkupAndFallback()
    {
        using (var h = new Harness())
        {
            h.Start(PriceClients, PriceProducts);
            h.ChooseClient("Опт");
            h.ChooseGroup("Хлеб");
            // Опт takes the Цены\Опт values, 18,50 and 13,00. Хлеб черный, marked Акция, is shown
            // in violet.
            Assert.Equal(new[] { "Батон белый=18,50", "Хлеб черный=13,00" }, Prices(h));
            Assert.Equal(Color.Violet, h.Row("Хлеб черный").ForeColor);
            Assert.NotEqual(Color.Violet, h.Row("Батон белый").ForeColor);
            h.ChooseClient("Опт белый");
            // Опт(Хлеб\Белый) limits the Опт column to subgroup Белый. Батон белый, in
            // Группы\Хлеб:Белый, keeps 18,50, while Хлеб черный falls back to 15,00.
            Assert.Equal(new[] { "Батон белый=18,50", "Хлеб черный=15,00" }, Prices(h));
            h.ChooseClient("Без цен");
            Assert.Equal(new[] { "Батон белый=20,00", "Хлеб черный=15,00" }, Prices(h));
            h.ChooseGroup("Молоко");
            // With no price column, Молоко 1л shows "50.00" with a dot, which is the text of its
            // Реализация entry, not the base "50,00".
            Assert.Equal(new[] { "Молоко 1л=50.00" }, Prices(h));
            h.ChooseClient("Процент");
            // 5% added to Реализация: 50.00 × 1.05 = 52,50.
            Assert.Equal(new[] { "Молоко 1л=52,50" }, Prices(h));
            h.ChooseClient("Скидка");
            // НаценкаСкидка\C4 Опт:-10 applies to client code C4 using the Опт column: 45,00 ×
            // 0.90 = 40,50.
            Assert.Equal(new[] { "Молоко 1л=40,50" }, Prices(h));
        }
    }

    [Fact]
    public void Group_AllowAndBlockListsRefuseOtherGroups()
    {
        using (var h = new Harness())
        {
            h.Start(PriceClients, PriceProducts);
            h.ChooseClient("Доступ");
            h.ChooseGroup("Хлеб");
            Assert.Equal(2, h.List.Items.Count);
            h.ChooseGroup("Молоко");
            Assert.Empty(h.List.Items);
            h.ChooseClient("Блок");
            h.ChooseGroup("Хлеб");
            Assert.Empty(h.List.Items);
            h.ChooseGroup("Молоко");
            Assert.Single(h.List.Items);
            // One notice comes from Доступ on Молоко and one from Блок on Хлеб.
            Assert.Equal(2, h.Seen.Count(s => s == "Блокировка отгрузки: Группа заблокирована!"));
        }
    }

    [Fact]
    public void Group_ZeroStockShownOnlyWithoutStockControlAndWidthsKeptPerGroup()
    {
        using (var h = new Harness())
        {
            h.Set("OstControlZagr", false);
            h.Start();
            h.ChooseClient("ИП Сидоров");
            h.ChooseGroup("Хлеб");
            Assert.Equal(3, h.List.Items.Count);
            h.List.Columns[0].Width = 77;
            h.ChooseGroup("Молоко");
            // Leaving a group stores each column width in the registry under ColumnListTovarWidth,
            // then the column index, then the group name.
            Assert.Equal(77, Harness.RegKey().GetValue("ColumnListTovarWidth0Хлеб"));
            h.List.Columns[0].Width = 55;
            h.ChooseGroup("Хлеб");
            // Coming back to Хлеб restores 77; the 55 set while Молоко was shown does not carry
            // over.
            Assert.Equal(77, h.List.Columns[0].Width);
        }
    }

    [Fact]
    public void Keypad_OneCommaThreeDecimalsBackspaceClearAndPlusMinus()
    {
        using (var h = new Harness())
        {
            h.Set("OstControlZagr", false);
            h.Start();
            h.ChooseClient("ИП Сидоров");
            h.ChooseGroup("Молоко");
            // The second comma and the fourth decimal digit are ignored, giving 1,234.
            h.Key("Молоко 1л", "1", ",", "2", ",", "3", "4", "5");
            var row = h.Row("Молоко 1л");
            Assert.Equal("1,234", row.SubItems[5].Text);
            Assert.Equal("1,234", row.SubItems[3].Text);
            // Four backspaces remove 4, 3, 2 and the comma, taking 1,234 down to 1.
            h.Key("Молоко 1л", "<", "<", "<", "<");
            Assert.Equal("1", row.SubItems[5].Text);
            h.Key("Молоко 1л", "<");
            Assert.Equal("", row.SubItems[3].Text);
            h.Key("Молоко 1л", "7", "х");
            Assert.Equal("", row.SubItems[3].Text);
            // Each "+" adds 1 starting from empty, each "--" subtracts 1, and 0 is shown as empty.
            h.Click(h.Item("+"));
            h.Click(h.Item("+"));
            Assert.Equal("2", row.SubItems[3].Text);
            h.Click(h.Item("--"));
            h.Click(h.Item("--"));
            Assert.Equal("", row.SubItems[3].Text);
        }
    }

    [Fact]
    public void Keypad_AboveStockTurnsRedAndIsCutWithStockControl()
    {
        using (var h = new Harness())
        {
            h.Start();
            h.ChooseClient("ИП Сидоров");
            h.ChooseGroup("Хлеб");
            // Хлеб черный has stock 5. Entering 12 turns the row red, and stock control cuts the
            // quantity to 5.
            h.Key("Хлеб черный", "1", "2");
            Assert.Equal(Color.Red, h.Row("Хлеб черный").ForeColor);
            Assert.Equal("5", h.Row("Хлеб черный").SubItems[3].Text);
        }
        using (var h = new Harness())
        {
            h.Set("OstControlZagr", false);
            h.Start();
            h.ChooseClient("ИП Сидоров");
            h.ChooseGroup("Хлеб");
            h.Key("Хлеб черный", "1", "2");
            Assert.Equal(Color.Red, h.Row("Хлеб черный").ForeColor);
            // Without stock control, 12 is kept and the row stays red; going back to 1 turns it
            // black.
            Assert.Equal("12", h.Row("Хлеб черный").SubItems[3].Text);
            h.Key("Хлеб черный", "<");
            Assert.Equal(Color.Black, h.Row("Хлеб черный").ForeColor);
        }
    }

    [Fact]
    public void FirstQuantity_LocksClientAndBuildsOkMenuWithDeferral()
    {
        using (var h = new Harness())
        {
            h.Set("MenuOK", "авто,min");
            h.Start();
            h.ChooseClient("ООО Ромашка");
            h.ChooseGroup("Хлеб");
            h.Key("Батон белый", "2");
            // The first quantity replaces the client combo with textKlient, which shows the chosen
            // name.
            Assert.False(h.Control<ComboBox>("comboKlient").Visible);
            Assert.Equal("ООО Ромашка", h.Control<TextBox>("textKlient").Text);
            // Each MenuOK part gets a |0 item and a |30 item. The 30 comes from Ромашка's
            // "Отсрочка плат.=30".
            Assert.Equal(new[] { "Товарный чек (авто)|0", "Товарный чек (авто)|30", "Счет-фактура (min)|0", "Счет-фактура (min)|30" },
                h.Item("ОК").MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray());
            h.Save("Товарный чек (авто)|30");
            string header = h.Read("zakaz.txt").Split('\n')[0];
            Assert.StartsWith("@K01;авто|TimeStart=", header);
            Assert.Contains("|an_codeName=Договор:30|;", header);
        }
    }

    [Fact]
    public void Total_SumsPriceTimesQuantityOverAllGroups()
    {
        using (var h = new Harness())
        {
            h.Start();
            h.ChooseClient("ИП Сидоров");
            h.ChooseGroup("Хлеб");
            h.Key("Батон белый", "2");
            h.ChooseGroup("Молоко");
            h.Key("Молоко 1л", "1", ",", "5");
            h.Click(h.Item("∑"));
            // The sum covers both groups: 2 × 18,50 + 1,5 × 45,00 = 37,00 + 67,50 = 104,50.
            Assert.EndsWith(" 104,50", h.Status);
        }
    }

    [Fact]
    public void Save_AppendsZakazKeepsCopiesAndStartsNewOrder()
    {
        using (var h = new Harness())
        {
            h.Set("OstContr", true);
            h.Start();
            h.ChooseClient("ИП Сидоров");
            h.ChooseGroup("Хлеб");
            h.Key("Батон белый", "2");
            h.Key("Хлеб черный", "1", ",", "5");
            h.Save();
            string stamp = Path.GetFileNameWithoutExtension(Directory.GetFiles(h.Work + "reservMail", "????????.001").Single());
            // The header holds the client code, document, start time and the copy's stamp. It is
            // followed by one code;price;quantity line per product.
            Assert.Equal("@K02;авто|TimeStart=" + DateTimeHead(h) + "|;" + stamp + "\nT01;18,50;2;\nT02;13,00;1,5;\n", h.Read("zakaz.txt").Replace("\r", ""));
            Assert.Equal("@K02;авто\nT01;18,50;2;\nT02;13,00;1,5;\n", h.Read("oneZ.txt").Replace("\r", ""));
            // The reservMail copy matches oneZ.txt, which is the order without the time and stamp.
            Assert.Equal(h.Read("oneZ.txt"), h.Read("reservMail/" + stamp + ".001"));
            Assert.Equal("T01;Батон белый\nT02;Хлеб черный\n", h.Read("reservMail/tovars.txt").Replace("\r", ""));
            Assert.StartsWith("K02;ИП Сидоров", h.Read("reservMail/klients.txt"));
            // With OstContr set, stock in spr_tov.txt drops by the saved quantities: 10 − 2 = 8
            // and 5 − 1,5 = 3,5.
            Assert.Contains("\nБатон белый;шт;8;20,00;T01;", h.Read("spr_tov.txt").Replace("\r", ""));
            Assert.Contains("\nХлеб черный;шт;3,5;15,00;T02;", h.Read("spr_tov.txt").Replace("\r", ""));
            Assert.True(h.Control<ComboBox>("comboKlient").Enabled);
            Assert.False(h.Control<TextBox>("textKlient").Visible);

            h.ChooseClient("ООО Ромашка");
            h.ChooseGroup("Молоко");
            h.Key("Молоко 1л", "1");
            h.Save();
            // The second save appends, so the first order is still in zakaz.txt.
            string kept = h.Read("zakaz.txt");
            Assert.Contains("@K01;авто", kept);
            Assert.Contains("T01;18,50;2;", kept);
            Assert.Equal("T01;Батон белый\nT02;Хлеб черный\nT04;Молоко 1л\n", h.Read("reservMail/tovars.txt").Replace("\r", ""));
        }
    }

    static string DateTimeHead(Harness h)
    {
        // Reads the saved TimeStart back, so the expected header can be built without knowing the
        // moment of saving.
        string line = h.Read("zakaz.txt").Split('\n')[0];
        return line.Split('|')[1].Substring("TimeStart=".Length);
    }

    [Fact]
    public void Save_EmptyOrderSavesNothingAndSaveItemsOffWhileMinuteFileExists()
    {
        using (var h = new Harness())
        {
            h.Start();
            h.ChooseClient("ИП Сидоров");
            h.ChooseGroup("Хлеб");
            h.Key("Батон белый", "2", "<");
            h.Save();
            Assert.False(File.Exists(h.Work + "zakaz.txt"));
            Assert.Equal("пустая заявка", h.Status);

            var ok = h.Item("ОК");
            Harness.Popup(ok);
            Assert.True(ok.MenuItems[0].Enabled);
            // A copy named with the current minute. While it exists, items 0 and 2 are disabled
            // whenever the menu pops up.
            File.WriteAllText(h.Work + "reservMail/" + DateTime.Now.ToString("MMddHHmm") + ".001", "");
            Harness.Popup(ok);
            Assert.False(ok.MenuItems[0].Enabled);
            Assert.False(ok.MenuItems[2].Enabled);
        }
    }

    [Fact]
    public void Cancel_ClearsQuantitiesAndUnlocksClientAfterYes()
    {
        using (var h = new Harness())
        {
            h.Start();
            h.ChooseClient("ИП Сидоров");
            h.ChooseGroup("Хлеб");
            h.Key("Батон белый", "2");
            // Answering No keeps the quantity and leaves the client locked.
            h.Reply(Harness.No);
            h.Click(h.Item("меню", "Отменить текущую заявку"));
            Assert.Equal("2", h.Row("Батон белый").SubItems[3].Text);
            Assert.False(h.Control<ComboBox>("comboKlient").Enabled);
            h.Reply(Harness.Yes);
            h.Click(h.Item("меню", "Отменить текущую заявку"));
            Assert.Equal("", h.Row("Батон белый").SubItems[3].Text);
            Assert.True(h.Control<ComboBox>("comboKlient").Enabled);
            // After the cancel nothing is left, so saving writes no zakaz.txt.
            h.Save();
            Assert.False(File.Exists(h.Work + "zakaz.txt"));
        }
    }
}
