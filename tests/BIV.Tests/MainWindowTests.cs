using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BIV.Tests
{
    public class MainWindowTests : IClassFixture<Ui>
    {
        private readonly Ui ui;

        public MainWindowTests(Ui ui)
        {
            this.ui = ui;
        }

        /// <summary>Ручной ввод: the port and address go through Message_find to polling.</summary>
        [Fact]
        public void Manual_input_reaches_polling()
        {
            ui.Run(() => Ui.Raise(ui.Main.tool_search.DropDownItems[2], "OnMouseUp", Ui.Mouse));
            var hand = ui.Window<Handmade>();
            ui.Run(() => hand.Controls.OfType<ComboBox>().First().SelectedItem = Ui.Port);
            ui.Click(hand, "but_Ok");
            var found = ui.Window<Message_find>();
            ui.Click(found, "button1");
            Ui.WaitFor(() => ui.Run(() => ui.Main.Table.Rows.Count) == 3);
            Assert.Equal("1", ui.Run(() => ui.Main.text_address.Text));
        }
    }
}
