using System.Windows.Forms;

namespace BIV
{
    /// <summary>
    /// Lists the ports of the found devices: each distinct non-empty name in Program.f1.portname,
    /// in order, goes to the port menu and to the status strip.
    /// </summary>
    class Search_port_modbus
    {
        public void search_port_MB()
        {
            foreach (string name in Program.f1.portname)
            {
                if (!string.IsNullOrEmpty(name) && !Program.f1.port_select.Items.Contains(name))
                {
                    Program.f1.port_select.Items.Add(name);
                    if (!Program.f1.Status_tool.Items.ContainsKey(name))
                    {
                        Program.f1.Status_tool.Items.Add(new ToolStripStatusLabel(name) { Name = name });
                    }
                }
            }
        }
    }
}
