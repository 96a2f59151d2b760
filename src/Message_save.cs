namespace BIV
{
    /// <summary>
    /// Shown after BIV3_nastr saves the settings.
    /// </summary>
    public class Message_save : Message_base
    {
        public Message_save() : base("Настройки БИВ3 сохранены")
        {
        }
    }
}
