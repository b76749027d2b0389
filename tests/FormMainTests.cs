/*
 * Drives FormMain through controls found by name. Switching tabs must relabel the read, write and
 * clear buttons and enable them per tab. An unknown connection type must be refused with a status
 * message. A click on the connect button queued during a read must leave that read completed and
 * the form still offering to disconnect.
 */
using System.Windows.Forms;
using Xunit;

namespace wMBus_Util.Tests
{
    public class FormMainTests
    {
        [Fact]
        public void ButtonsFollowTabAndBadConnectionIsRefused()
        {
            using (var form = new FormMain())
            {
                form.Show();
                var tabs = (TabControl)form.Controls.Find("tabControlRM", true)[0];
                var read = (Button)form.Controls.Find("btnRead", true)[0];
                var write = (Button)form.Controls.Find("btnWrite", true)[0];
                var clear = (Button)form.Controls.Find("btnClear", true)[0];

                tabs.SelectedIndex = 2;
                Assert.Equal("Узлы маршрутизатора", tabs.SelectedTab.Text);
                Assert.Equal(new[] { "Прочитать узлы", "Записать узлы", "Очистить узлы" },
                    new[] { read.Text, write.Text, clear.Text });

                tabs.SelectedIndex = 6;
                Assert.Equal("Поиск сети RFs", tabs.SelectedTab.Text);
                // On tab 6, only reading is enabled.
                Assert.Equal(new[] { true, false, false }, new[] { read.Enabled, write.Enabled, clear.Enabled });

                var connect = (Button)form.Controls.Find("btnConnect", true)[0];
                form.Controls.Find("tbCon", true)[0].Text = "router;0;False;00000000;typeConUDP;127.0.0.1;5020;6000;6000;20;50";
                connect.PerformClick();
                var status = ((StatusStrip)form.Controls.Find("statusStrip1", true)[0]).Items[0];
                Assert.Equal("Неверная строка подключения", status.Text);
                Assert.Equal("Подключить", connect.Text);

                int port;
                var router = Stand.Start(out port);
                form.Controls.Find("tbCon", true)[0].Text = "router;0;False;00000000;typeConTCP;127.0.0.1;" + port + ";1000;1000;20;50";
                connect.PerformClick();
                // «Отключить» pressed while the read waits for the reply
                form.BeginInvoke((MethodInvoker)connect.PerformClick);
                read.PerformClick();
                // The router is stopped only after the read returns, so the read gets its replies.
                router.Stop();
                Assert.Equal("Поиск сети RFs: выполнено", status.Text);
                Assert.Equal("Отключить", connect.Text);
            }
        }
    }
}
