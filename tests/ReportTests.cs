/*
 * Checks the HTML pages the main form writes, namely the current order, the day reports and list,
 * invoices and user templates, and that each page is opened through the browser stub. SavedOrders
 * seeds the work folder with known orders and name caches, so every total in the assertions can be
 * traced from those rows. Submenus are filled lazily: Popup or a first click on the parent item
 * builds the entries that a later Item path then finds.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>Order view, day reports, invoices, templates, shortage report.</summary>
public class ReportTests
{
    /// <summary>
    /// Orders are named by month and day plus time, so on 5 March this is "0305".
    /// </summary>
    static string Today { get { return DateTime.Now.ToString("MMdd"); } }

    /// <summary>Two saved orders of today in reservMail (one still unsent in the working folder)
    /// and one of three days ago, with the name caches.</summary>
    static void SavedOrders(Harness h)
    {
        // Rows are code;price;quantity. For this order, 18,50×2 + 45,00×1,5 = 37,00 + 67,50 =
        // 104,50.
        h.Write("reservMail/" + Today + "0900.001", "@K01;авто\nT01;18,50;2;\nT04;45,00;1,5;\n");
        // 13,00×3 gives this order 39,00.
        h.Write("reservMail/" + Today + "0905.001", "@K02;min\nT02;13,00;3;\n");
        // The same order also lies in the working folder, with an extra TimeStart field. That
        // marks it as not yet sent.
        h.Write(Today + "0905.001", "@K02;min|TimeStart=|\nT02;13,00;3;\n");
        // This order lies outside today and is only reached through the other-day menu.
        h.Write("reservMail/" + DateTime.Now.AddDays(-3).ToString("MMdd") + "1000.001", "@K02;авто\nT01;20,00;1;\n");
        // The caches map the T and K codes in order rows to the names printed on the pages.
        h.Write("reservMail/tovars.txt", "T01;Батон белый\nT02;Хлеб черный\n");
        h.Write("reservMail/klients.txt", "K01;ООО Ромашка\n");
    }

    [Fact]
    public void ViewOrder_WritesRowsAndTotalAndOpensBrowser()
    {
        using (var h = new Harness())
        {
            h.Start();
            h.ChooseClient("ИП Сидоров");
            h.ChooseGroup("Хлеб");
            // Key types one key at a time, so "1", ",", "5" enters 1,5. Then 18,50×2 = 37,00 and
            // 13,00×1,5 = 19,50, which makes 56,50.
            h.Key("Батон белый", "2");
            h.Key("Хлеб черный", "1", ",", "5");
            h.Click(h.Item("меню", "Просмотр заявки"));
            string page = h.ReadUtf8("nakl.html");
            Assert.Contains("<h4>ИП Сидоров</h4>", page);
            Assert.Contains("<td align=left>Батон белый</td><td>18,50</td><td>2</td><td>37,00</td>", page);
            Assert.Contains("<td align=left>Хлеб черный</td><td>13,00</td><td>1,5</td><td>19,50</td>", page);
            Assert.Contains("Итого по заявке: 56,50", page);
            Assert.Equal(new[] { "iexplore.exe " + h.Work + "nakl.html" }, h.StubCalls(1));
        }
    }

    [Fact]
    public void DayOrders_TodayAndChosenDay_AndViewOrRebuild()
    {
        using (var h = new Harness())
        {
            SavedOrders(h);
            h.Start();
            var menu = h.Item("меню", "Просмотр всех заявок за..");
            // The "Сегодня" entry exists only after the submenu has been popped up.
            Harness.Popup(menu);
            h.Click(h.Item("меню", "Просмотр всех заявок за..", "Сегодня"));
            string report = Today + " agent.html";
            string page = h.Read(report);
            // The day report is also written as allnakl.html, with the same content.
            Assert.Equal(page, h.Read("allnakl.html"));
            Assert.Contains("<h4>ООО Ромашка</h4>", page);
            Assert.Contains("<h4>ИП Сидоров</h4>", page);
            Assert.Contains("<td align=left>Батон белый</td><td>18,50</td><td>2</td><td>37,00</td>", page);
            Assert.Contains("Итого по заявке: 104,50", page);
            Assert.Contains("Итого по заявке: 39,00", page);
            // 104,50 + 39,00 = 143,50 over two documents. The working-folder copy of the second
            // order is not counted again.
            Assert.Contains("Итого по (2) док. за " + DateTime.Now.ToString("dd.MM") + " : 143,50", page);

            h.Write(report, "old");
            // Once the day's report exists, Yes opens it as it is and No rebuilds it.
            h.Reply(Harness.Yes);
            Harness.Popup(menu);
            h.Click(h.Item("меню", "Просмотр всех заявок за..", "Сегодня"));
            Assert.Equal("old", h.Read(report));
            h.Reply(Harness.No);
            h.Click(h.Item("меню", "Просмотр всех заявок за..", "Сегодня"));
            Assert.Contains("143,50", h.Read(report));
            // Each of the three clicks opens the browser once.
            Assert.Equal(3, h.StubCalls(3).Length);

            DateTime day = DateTime.Now.AddDays(-3);
            // This entry fills "Другой день выбрать" with dates, and a date is then picked from
            // it. The one order of that day gives 20,00×1.
            h.Click(h.Item("меню", "Просмотр всех заявок за..", "Другой день формировать .."));
            h.Click(h.Item("меню", "Просмотр всех заявок за..", "Другой день выбрать", day.ToShortDateString()));
            Assert.Contains("Итого по (1) док. за " + day.ToString("dd.MM") + " : 20,00", h.Read(day.ToString("MMdd") + " agent.html"));
        }
    }

    [Fact]
    public void DayList_MarksUnsentRedAndSentGreen()
    {
        using (var h = new Harness())
        {
            SavedOrders(h);
            h.Start();
            Harness.Popup(h.Item("меню", "Список заявок за.."));
            h.Click(h.Item("меню", "Список заявок за..", "Сегодня"));
            string page = h.Read("список" + Today + " agent.html");
            // The number column can be 1 or 2, because the listing order is not fixed. An order
            // found only in reservMail is green, and one still in the working folder is red.
            Assert.Matches("<tr align=left bgcolor=PaleGreen><td>[12]</td><td valign=top>" + Today + "0900.001</td><td>ООО Ромашка</td><td align=right>104,50</td></tr>", page);
            Assert.Matches("<tr align=left bgcolor=red><td>[12]</td><td valign=top>" + Today + "0905.001</td><td>ИП Сидоров</td><td align=right>39,00</td></tr>", page);
            Assert.Equal(new[] { "iexplore.exe " + h.Work + "список" + Today + " agent.html" }, h.StubCalls(1));
        }
    }

    [Fact]
    public void Invoice_OfTodaysOrderWritesPageAndPrintLog()
    {
        using (var h = new Harness())
        {
            SavedOrders(h);
            h.Start();
            var print = h.Item("меню", "Печать накладной");
            h.Click(print);
            // The first click lists today's orders as subitems. They are sorted here because their
            // order is not fixed.
            Assert.Equal(new[] { Today + "0900.001", Today + "0905.001" }, print.MenuItems.Cast<MenuItem>().Select(m => m.Text).OrderBy(t => t).ToArray());
            h.Click(h.Item("меню", "Печать накладной", Today + "0900.001"));
            string page = h.ReadUtf8("nakladn.html");
            Assert.Contains("<h4>Получатель:    ООО Ромашка</h4>", page);
            // The invoice row has an empty column before the quantity, and the price comes after
            // the quantity.
            Assert.Contains("<td align=left>Батон белый</td><td></td><td>2</td><td>18,50</td><td>37,00</td>", page);
            Assert.Contains("Итого по накладной: 104,50", page);
            Assert.Contains("Сдал agent", page);
            // printDok.txt logs the order name and date first and the client name last.
            Assert.StartsWith(Today + "0900.001;" + DateTime.Now.ToShortDateString(), h.Read("reservMail/printDok.txt"));
            Assert.EndsWith(";ООО Ромашка\n", h.Read("reservMail/printDok.txt").Replace("\r", ""));
        }
    }

    [Fact]
    public void Template_FillsTokensRowsAndMarksUnknown()
    {
        using (var h = new Harness())
        {
            SavedOrders(h);
            h.Write("spr_tov.txt", Harness.Products);
            // Template tokens of the form [SECTION:KEY] read their value from this section of the
            // settings file.
            h.Write("spr_nast.txt", "[Главные]\n[Реквизиты вашего предприятия]\nИНН=7700000000\n");
            // The line with [ТОВАР] repeats once per order row, and [ТОВАР\Группы\Хлеб] takes the
            // row's value from the product file.
            h.Write("blanks/schet 1.html",
                "<p>[КЛИЕНТ] [ДАТА] [ОПЕРАТОР] [РЕКВИЗИТЫ ВАШЕГО ПРЕДПРИЯТИЯ:ИНН] [xx]</p>\n" +
                "<tr><td>[ТОВАР]</td><td>[ЕД.ИЗМ.]</td><td>[КОЛИЧЕСТВО]</td><td>[ЦЕНА]</td><td>[СУММА]</td><td>[ТОВАР\\Группы\\Хлеб]</td></tr>\n" +
                "<p>[СУММА ИТОГО]</p>\n");
            h.Start();
            var item = h.Item("меню", "Печатать schet 1.html");
            h.Click(item);
            Harness.Popup(item);
            h.Click(h.Item("меню", "Печатать schet 1.html", Today + "0900.001"));
            // The unknown token [xx] comes out as !!!, and the milk row, which has no value under
            // that path, gets blanks.
            Assert.Equal(
                "<p>ООО Ромашка " + DateTime.Now.ToShortDateString() + " agent 7700000000  !!! </p>\n" +
                "<tr><td>Батон белый</td><td>шт</td><td>2</td><td>18,50</td><td>37,00</td><td>Белый</td></tr>\n" +
                "<tr><td>Молоко 1л</td><td>шт</td><td>1,5</td><td>45,00</td><td>67,50</td><td>  </td></tr>\n" +
                "<p>104,50</p>\n", h.ReadUtf8("tempNakl.html").Replace("\r", ""));
            Assert.Equal(new[] { "iexplore.exe " + h.Work + "tempNakl.html" }, h.StubCalls(1));
        }
    }

    [Fact]
    public void ShortageReport_OpensOrSaysThereIsNone()
    {
        using (var h = new Harness())
        {
            h.Start();
            h.Click(h.Item("меню", "Отчеты", "Отчет о недостатке товара"));
            // When RepNot.html is missing only a message appears, and once it exists it is opened
            // in the browser.
            Assert.Equal("Отчет: Отчета о нехватке товара нет", h.Seen.Single());
            h.Write("RepNot.html", "<p>мало</p>");
            h.Click(h.Item("меню", "Отчеты", "Отчет о недостатке товара"));
            Assert.Equal(new[] { "iexplore.exe " + h.Work + "RepNot.html" }, h.StubCalls(1));
        }
    }
}
