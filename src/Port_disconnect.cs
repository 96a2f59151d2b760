namespace BIV
{
    /// <summary>
    /// Shown by Main_Window.message_com when a poll read fails.
    /// </summary>
    public class Port_disconnect : Message_base
    {
        public Port_disconnect() : base("Потеряна связь с портом " + Program.f1.Text_port.Text)
        {
        }
    }
}
