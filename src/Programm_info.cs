using System.Reflection;

namespace BIV
{
    /// <summary>
    /// О программе: the program's name and version, from the assembly.
    /// </summary>
    public class Programm_info : Message_base
    {
        public Programm_info() : base(typeof(Programm_info).Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product
            + "\nВерсия " + typeof(Programm_info).Assembly.GetName().Version)
        {
            this.Text = "О программе";
        }
    }
}
