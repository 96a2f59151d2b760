/*
 * Starts the WinForms application and runs its message loop on a new Main_Window. The static
 * fields hold shared form instances so forms can reach one another, as Message_find does by
 * setting f2 in its constructor.
 */
using System;
using System.Windows.Forms;

namespace BIV
{
    static class Program
    {
         public static Main_Window f1;
         public static Message_find f2;
         public static Graph f3;
         public static Reports rep;
         public static BIV2_setup_temper biv2_temp;
         public static BIV3_nastr biv3_setup;
         public static BIV2_setup_press biv2_press;  
         public static BIV2_setup_shift biv2_shift;
        
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main_Window());

          
        }
    }
}
