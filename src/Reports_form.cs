/*
 * Builds sensor reports in a grid and exports them to Excel or to a text file. A report comes
 * either from polling the devices live over Modbus or from reading an archive period out of an
 * SQLite file. A live report runs All, Temper, Press or Shift on a background thread, chosen by
 * flag_sel_device, and that thread posts grid rows, progress steps and a final colouring call to
 * the UI thread with BeginInvoke, in that order. An archive report runs sql_rd on the UI thread
 * over the period the date picker handlers stored in cur_date_start and cur_date_stop. Both paths
 * compare each reading with min and max limits read from registers 12 to 15 of its device and put
 * the two resulting flags in hidden columns, which Table_color then combines with the status texts
 * to colour rows. While the form is open, the polling of Program.f1 is paused, and each exit path
 * resumes it.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace BIV
{
    public partial class Reports : Form
    {
        /// <summary>
        /// Written only by GraphToolStripMenuItem_Click, which copies the form's Location into
        /// x_loc and y_loc just before it hides this form and opens the graph window. Both are
        /// public, so the position can still be read after the form is hidden.
        /// </summary>
        public int x_loc;
        public int y_loc;
        public byte porog_press=0;
        public byte porog_temper=0;
        public byte porog_shift=0;
        /// <summary>
        /// Field initializer that runs once, when the form object is constructed, and copies the
        /// port name shown in f1 at that moment. Every read_byte request in the live methods sends
        /// on this copy, while each limits read fetches Text_port.Text again. If the port is
        /// changed in f1 while this form exists, only the limits reads follow the change.
        /// </summary>
        string port_name = Program.f1.Text_port.Text;
        /// <summary>
        /// flag_start and flag_stop tell the picker handlers which end of the period is being
        /// edited. The start item sets them to 1 and 0, the stop item to 0 and 1. Both handlers
        /// test the pair, so with any other combination a picker change stores nothing.
        /// </summary>
        private byte flag_start = 0;
        private byte flag_stop = 0;
        /// <summary>
        /// Counts clicks on the start and stop items. The current-measurements item sets it back to
        /// 0, and so does a key press in the picker once the count has reached 2.
        /// </summary>
        private byte ct_push = 0;
        /// <summary>
        /// Temperature values sit as two-word pairs in the live reply from index 20 to index 82,
        /// stepping by 2. That gives (82 - 20) / 2 + 1 = 32 points, and the last pair reads index
        /// 83, which is why the temperature request asks for 84 words.
        /// </summary>
        public int start_point_temper = 20;
        public int end_point_temper = 82;
        /// <summary>
        /// Number of temperature points per archive row. Point i takes its value from column 17 +
        /// i, so i = 0 reads column 17 and i = 31 reads column 48, while the two 16-bit masks in
        /// columns 14 and 15 say which of the 32 points were measured.
        /// </summary>
        private static int number_point_temper = 32;
        public string[,] point_temper = new string[32, number_point_temper];
        /// <summary>
        /// Level values are the pairs starting at indexes 17, 19 and 21 of the live reply, so there
        /// are three points per device. The last pair ends at index 22, well inside the 41-word
        /// level reply.
        /// </summary>
        public int start_point_shift = 17;
        public int end_point_shift = 21;
        /// <summary>
        /// Points per level row in the archive. Point ir reads its value from column 15 + ir, that
        /// is columns 15, 16 and 17, and its two status bits from the mask in column 14.
        /// </summary>
        private static int number_point_shift = 3;
        public string[,] point_shift = new string[32, number_point_shift];

        public string[] point_press = new string[1];
        private string cur_date_start = "";
        private string cur_date_stop = "";
        /// <summary>
        /// Sensor choice: 0 for all sensors, 1 temperature, 2 pressure, 3 level. The combo box
        /// handlers set it from the selected index, and but_reports_Click and sql_rd read it to
        /// pick the branch. Each live method also writes its own value back into it when it starts.
        /// </summary>
        private byte flag_sel_device = 0;
        public  string dbFileName = "BIV3";

        /// <summary>
        /// Texts filled by status_all for the archive row being built and placed into that row's
        /// status and link cells. A status code outside 0 to 4 leaves status as it was, so the text
        /// of the previous row carries over.
        /// </summary>
        private string status = "";
        private string status_svazi = "";

        /// <summary>
        /// Set by the stop-date item. The next picker value change in stop mode clears it and
        /// enables the report button once.
        /// </summary>
        private byte period_stop = 0;
        /// <summary>
        /// The progress end value plus one. The poll methods set it, pr_Bar and show_progress read
        /// it, and show_progress resets it to 1 when a run ends.
        /// </summary>
        private int max1 = 1;
        /// <summary>
        /// Row number shared by the live polls and by the pressure and level parts of the combined
        /// archive report. It is reset only in show_progress.
        /// </summary>
        private int k = 0;
        /// <summary>
        /// 0 means a live report and 1 an archive period. The start, stop and archive items set 1,
        /// the current-measurements item sets 0, and but_reports_Click branches on it.
        /// </summary>
        private byte flag_type_period = 0;
        /// <summary>
        /// Thread of the latest live report, replaced on every live start. IsBackground is set
        /// before Start, so a running poll does not keep the process alive when the application
        /// exits.
        /// </summary>
        private Thread t;
        private convertacion conv = new convertacion();
        /// <summary>
        /// min and max limits by device address, read once per archive report. sql_rd clears it.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, double[]> limits = new System.Collections.Generic.Dictionary<string, double[]>();
        /// <summary>
        /// Replaced by a new instance at the start of sql_rd, All, Press and Shift. Temper declares
        /// a local instance of the same type and uses that instead. row_limits reads through this
        /// field.
        /// </summary>
        private ModBus_ReadAO_03 read_limits = new ModBus_ReadAO_03();
        /// <summary>
        /// Sends the reading request to one device. The live methods call it with lengths 18, 41
        /// and 84 and then check the reply's word 1 to decide whether it is a pressure, level or
        /// temperature reply.
        /// </summary>
        ModBus_read_byte_04 read_byte = new ModBus_read_byte_04();

        /// <summary>
        /// Receives a new Graph instance on each click of the graph menu item.
        /// </summary>
        Graph newForm_Graph;
        public string start_date = "";
        public string stop_date = "";

        public SQLiteConnection dbConn;
        /// <summary>
        /// Holds the command of the latest archive run. Its Connection is what the catch in sql_rd
        /// closes when something fails.
        /// </summary>
        public SQLiteCommand m_sqlCmd;
        /// <summary>
        /// The controls are built first, then Program.rep is pointed at this instance, so other
        /// code can reach the form through Program once the constructor has run.
        /// </summary>
        public Reports()
        {
            InitializeComponent();
            Program.rep = this;
        }
        /// <summary>
        /// Removes one row by index. sql_rd calls it directly on the UI thread, and its callers go
        /// from the highest index down so that the lower indexes stay valid while rows disappear.
        /// </summary>
        private void Remove_table(int num)
        {
            dataGrid_reports.Rows.RemoveAt(num);
        }
        /// <summary>
        /// Turns three raw codes of an archive row into status_svazi and status. Only the low two
        /// bits of tmp_svazi count: 0 or 1 give a skip count built from tmp_propusk, while 2 and 3
        /// give fixed texts. For example, 6 &amp; 3 = 2 gives "Зарегистрирован", and 5 &amp; 3 = 1
        /// gives "Пропусков" followed by tmp_propusk.
        /// </summary>
        private void status_all(short tmp_svazi, short tmp_status, short tmp_propusk)
        {
            // & 3 can only give 0, 1, 2 or 3, and the three branches cover all four values, so
            // status_svazi is set on every call.
            if ((tmp_svazi & 3) < 2)
            {
                status_svazi = "Пропусков " + tmp_propusk.ToString();
            }
            else
            {
                if ((tmp_svazi & 3) == 2)
                {
                    status_svazi = "Зарегистрирован";
                }
                else {
                    if ((tmp_svazi & 3) == 3)
                    {
                        status_svazi = "Сеанс состоялся";
                    }
                }
            }

            // Status codes 0 to 4 map to five texts. Any other code matches no branch and leaves
            // status with the text from the previous call.
            if (tmp_status == 0)
            {
                status = "Замер выполнен успешно";
            }
            else
            {
                if (tmp_status == 1)
                {
                    status = "Превышение порога";
                }
                else
                {
                    if (tmp_status == 2)
                    {
                        status = "ПП не отвечает";
                    }
                    else
                    {
                        if (tmp_status == 3)
                        {
                            status = "Ошибка данных";
                        }
                        else
                        {
                            if (tmp_status == 4)
                            {
                                status = "Отказ оборудования";
                            }
                        }
                    }

                }
            }
                  
        }
        /// <summary>
        /// Gives the min and max limits of the device at adres, from limits or, the first time
        /// in a report, read over Modbus (holding registers 12 to 15) and kept there.
        /// </summary>
        private void row_limits(string adres, out double min, out double max)
        {
            // Only an address seen for the first time costs a Modbus read. Starting from an empty
            // dictionary, rows from addresses 5, 7 and 5 cost two reads; the third row is served
            // from the dictionary.
            if (!limits.ContainsKey(adres))
            {
                // Requests 16 holding registers from the device on the current port text. The
                // indexing below needs at least 16 entries. An exception from the read or the
                // indexing leaves row_limits and reaches the catch in sql_rd.
                short[] limits_reg = read_limits.command_read_AO(adres, 16, Program.f1.Text_port.Text);
                // Words 12 and 13 form the min limit and words 14 and 15 the max limit. Each pair
                // is converted to text and parsed, and the array keeps min at index 0 and max at
                // index 1.
                limits[adres] = new double[] { Convert.ToDouble(conv.arrayInt16_to_string(new short[] { limits_reg[12], limits_reg[13] })),
                    Convert.ToDouble(conv.arrayInt16_to_string(new short[] { limits_reg[14], limits_reg[15] })) };
            }
            // Both the first-time path and the cached path end here, so the caller always gets the
            // values that were stored for that address in this report.
            min = limits[adres][0];
            max = limits[adres][1];
        }
        private SQLiteCommand period_command(string sql, SQLiteConnection conn)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddWithValue("@start", cur_date_start);
            cmd.Parameters.AddWithValue("@stop", cur_date_stop);
            return cmd;
        }
        /// <summary>
        /// This builds the archive report for the chosen period. For each table that
        /// flag_sel_device selects, it reads the rows twice: once to find an address, then, after
        /// reading that device's limits over Modbus, to post one grid row per point, judged against
        /// the limits of the row's own device (row_limits). It is called
        /// from but_reports_Click on the UI thread, so the form does not respond until the database
        /// and Modbus reads finish.
        /// </summary>
        private void sql_rd()
        {
            // A fresh reader instance for this report. row_limits uses the same field for the
            // addresses met later.
            read_limits = new ModBus_ReadAO_03();
            // Cleared once per report, so limits stored for an earlier period are not reused. The
            // same dictionary is shared by the temperature, pressure and level parts of the
            // combined report.
            limits.Clear();
            // Sixteen registers are requested because the limits occupy indexes 12 to 15.
            int number_limits_reg = 16;
            short[] limits_reg = new short[number_limits_reg];
            // min_lim and max_lim end up holding the flags of the last row posted. Those last
            // values are what each colouring post passes along.
            Byte min_lim = 0;
            Byte max_lim = 0;
            short[] array = new short[2];
            double min = 0;
            double max = 0;

            try
            {
                // Created first in the try, so the catch can reach the connection through it even
                // when the failure happens later in the method.
                m_sqlCmd = new SQLiteCommand();
                // The database file is at a fixed path on drive C. Version=3 in the connection
                // string selects the SQLite 3 file format.
                string ConnStr = "C:\\\\BIV3_sqlite.db";
                SQLiteConnection conn = new SQLiteConnection(string.Format("Data Source={0}; Version=3;", ConnStr));

                // With the provider's default settings, a missing file is created empty on Open.
                // The first SELECT then fails for lack of the table and control goes to the catch.
                conn.Open();
                m_sqlCmd.Connection = conn;
                // The four branches are separate if statements on a value that does not change
                // inside them, so for flags 0 to 3 exactly one runs. Any other value builds
                // nothing but still reaches the final colouring post.
                if(flag_sel_device == 0)
                {
                        // Stays empty unless the first pass over the period returns at least one
                        // temperature row.
                        string adres1 = "";
                        using (SQLiteDataReader reader1 = period_command("SELECT *  FROM BIV_2_table_3_TEMPER WHERE " +
                        "c_date BETWEEN @start AND @stop", conn).ExecuteReader())
                        {
                        if (reader1.HasRows)
                            {
                                while (reader1.Read())
                                {
                                     // Each row overwrites adres1, so the address in column 2 of
                                     // the last row returned decides which device's limits are
                                     // read first. An empty period leaves adres1 empty and skips the
                                     // whole temperature part, including the clearing of the grid
                                     // below.
                                     adres1 = reader1.GetString(2);
                                }
                            }
                        }
                        if (adres1 != "")
                        {
                            // min and max come from the device at adres1 at the moment of the
                            // report, not from the database, and are kept in limits. Every row of
                            // the period is judged against the present limits of its own device,
                            // even rows stored while the device held other limits.
                            limits_reg = read_limits.command_read_AO(adres1, number_limits_reg, Program.f1.Text_port.Text);

                            //считывание min и max порогов из ModBus
                            array[0] = limits_reg[12];
                            // array is reused for both limits: first words 12 and 13 for min, then
                            // words 14 and 15 for max, the same layout row_limits reads.
                            array[1] = limits_reg[13];
                            min = Convert.ToDouble(conv.arrayInt16_to_string(array));
                            array[0] = limits_reg[14];
                            array[1] = limits_reg[15];
                            max = Convert.ToDouble(conv.arrayInt16_to_string(array));
                            // Storing the pair lets row_limits serve every row of adres1 from the
                            // dictionary, so that device is not read again.
                            limits[adres1] = new double[] { min, max };

                            // Every clear in this form leaves the grid's last row in place. With
                            // five rows, k_rem is 4 and the loop removes indexes 3, 2, 1 and 0;
                            // with one row nothing is removed. Table_color and both exports
                            // likewise stop at Count - 1.
                            int k_rem = dataGrid_reports.Rows.Count - 1;
                            if (k_rem > 0)
                            {
                                // Going from the highest index down keeps each remaining index
                                // valid; removing upward would shift later rows into indexes
                                // already passed.
                                for (int ir = k_rem - 1; ir >= 0; ir--)
                                {
                                    Remove_table(ir);
                                }
                            }
                            // The second pass runs the same query again. The first reader was
                            // disposed by its using block, so the connection is free for this one.
                            SQLiteCommand cmd = period_command("SELECT *  FROM BIV_2_table_3_TEMPER WHERE " +
                                "c_date BETWEEN @start AND @stop", conn);

                            // m numbers the database rows of the period from 1. All 32 grid rows
                            // built from one database row share the same number.
                            int m = 0;
                            using (SQLiteDataReader reader1 = cmd.ExecuteReader())
                            {
                                if (reader1.HasRows)
                                {
                                    while (reader1.Read())
                                    {
                                        m++;
                                        // Replaces min and max with the limits of this row's own
                                        // address. The device is read over Modbus only the first
                                        // time that address appears in this report.
                                        row_limits(reader1.GetString(2), out min, out max);

                                        // Columns 5, 6 and 11 hold the link code, skip count and
                                        // status code as text. Convert.ToInt16 throws on text that
                                        // is not a whole number in the short range, and that ends
                                        // the report through the catch.
                                        short svazi = Convert.ToInt16(reader1.GetString(5));
                                        short propusk = Convert.ToInt16(reader1.GetString(6));
                                        short status_code = Convert.ToInt16(reader1.GetString(11));
                                        status_all(svazi, status_code, propusk);
                                        string Status_sens = "";
                                        // c receives the single mask bit of point i: bit i of
                                        // column 14 for points 0 to 15, and bit i - 16 of column
                                        // 15 for points 16 to 31. Only whether it is zero matters.
                                        int c = 0;
                                        for (int i = 0; i < number_point_temper; i++)
                                        {
                                            if (i == 0)
                                            {
                                                // Convert.ToInt16 throws OverflowException for text
                                                // above 32767, so a mask with bit 15 set can only
                                                // arrive as a negative number. For "-32768", the
                                                // short is promoted to int and -32768 & 32768 gives
                                                // 32768, which counts as set. Any throw here leaves
                                                // the method through the catch at the end, which
                                                // shows the error. Rows already posted stay in the
                                                // grid and no colouring is queued.
                                                c = (Convert.ToInt16((reader1.GetString(14))) & 1);
                                            }
                                            else
                                            {
                                                if (i == 1)
                                                {
                                                    c = (Convert.ToInt16((reader1.GetString(14))) & 2);
                                                }
                                                else
                                                {
                                                    if (i == 2)
                                                    {
                                                        c = (Convert.ToInt16((reader1.GetString(14))) & 4);
                                                    }
                                                    else
                                                    {
                                                        if (i == 3)
                                                        {
                                                            c = (Convert.ToInt16((reader1.GetString(14))) & 8);
                                                        }
                                                        else
                                                        {
                                                            if (i == 4)
                                                            {
                                                                c = (Convert.ToInt16((reader1.GetString(14))) & 16);
                                                            }
                                                            else
                                                            {
                                                                if (i == 5)
                                                                {
                                                                    c = (Convert.ToInt16((reader1.GetString(14))) & 32);
                                                                }
                                                                else
                                                                {
                                                                    if (i == 6)
                                                                    {
                                                                        c = (Convert.ToInt16((reader1.GetString(14))) & 64);
                                                                    }
                                                                    else
                                                                    {
                                                                        if (i == 7)
                                                                        {
                                                                            c = (Convert.ToInt16((reader1.GetString(14))) & 128);
                                                                        }
                                                                        else
                                                                        {
                                                                            if (i == 8)
                                                                            {
                                                                                c = (Convert.ToInt16((reader1.GetString(14))) & 256);
                                                                            }
                                                                            else
                                                                            {
                                                                                if (i == 9)
                                                                                {
                                                                                    c = (Convert.ToInt16((reader1.GetString(14))) & 512);
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (i == 10)
                                                                                    {
                                                                                        c = (Convert.ToInt16((reader1.GetString(14))) & 1024);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (i == 11)
                                                                                        {
                                                                                            c = (Convert.ToInt16((reader1.GetString(14))) & 2048);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (i == 12)
                                                                                            {
                                                                                                c = (Convert.ToInt16((reader1.GetString(14))) & 4096);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (i == 13)
                                                                                                {
                                                                                                    c = (Convert.ToInt16((reader1.GetString(14))) & 8192);
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (i == 14)
                                                                                                    {
                                                                                                        c = (Convert.ToInt16((reader1.GetString(14))) & 16384);
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if (i == 15)
                                                                                                        {
                                                                                                            c = (Convert.ToInt16((reader1.GetString(14))) & 32768);
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            // From here on the chain reads column 15. i = 16
                                                                                                            // tests its bit 0, and i = 20, for example, tests
                                                                                                            // mask 16, which is bit 4.
                                                                                                            if (i == 16)
                                                                                                            {
                                                                                                                c = (Convert.ToInt16((reader1.GetString(15))) & 1);
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if (i == 17)
                                                                                                                {
                                                                                                                    c = (Convert.ToInt16((reader1.GetString(15))) & 2);
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if (i == 18)
                                                                                                                    {
                                                                                                                        c = (Convert.ToInt16((reader1.GetString(15))) & 4);
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if (i == 19)
                                                                                                                        {
                                                                                                                            c = (Convert.ToInt16((reader1.GetString(15))) & 8);
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            if (i == 20)
                                                                                                                            {
                                                                                                                                c = (Convert.ToInt16((reader1.GetString(15))) & 16);
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                if (i == 21)
                                                                                                                                {
                                                                                                                                    c = (Convert.ToInt16((reader1.GetString(15))) & 32);
                                                                                                                                }
                                                                                                                                else
                                                                                                                                {
                                                                                                                                    if (i == 22)
                                                                                                                                    {
                                                                                                                                        c = (Convert.ToInt16((reader1.GetString(15))) & 64);
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                    {
                                                                                                                                        if (i == 23)
                                                                                                                                        {
                                                                                                                                            c = (Convert.ToInt16((reader1.GetString(15))) & 128);
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                        {
                                                                                                                                            if (i == 24)
                                                                                                                                            {
                                                                                                                                                c = (Convert.ToInt16((reader1.GetString(15))) & 256);
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                            {
                                                                                                                                                if (i == 25)
                                                                                                                                                {
                                                                                                                                                    c = (Convert.ToInt16((reader1.GetString(15))) & 512);
                                                                                                                                                }
                                                                                                                                                else
                                                                                                                                                {
                                                                                                                                                    if (i == 26)
                                                                                                                                                    {
                                                                                                                                                        c = (Convert.ToInt16((reader1.GetString(15))) & 1024);
                                                                                                                                                    }
                                                                                                                                                    else
                                                                                                                                                    {
                                                                                                                                                        if (i == 27)
                                                                                                                                                        {
                                                                                                                                                            c = (Convert.ToInt16((reader1.GetString(15))) & 2048);
                                                                                                                                                        }
                                                                                                                                                        else
                                                                                                                                                        {
                                                                                                                                                            if (i == 28)
                                                                                                                                                            {
                                                                                                                                                                c = (Convert.ToInt16((reader1.GetString(15))) & 4096);
                                                                                                                                                            }
                                                                                                                                                            else
                                                                                                                                                            {
                                                                                                                                                                if (i == 29)
                                                                                                                                                                {
                                                                                                                                                                    c = (Convert.ToInt16((reader1.GetString(15))) & 8192);
                                                                                                                                                                }
                                                                                                                                                                else
                                                                                                                                                                {
                                                                                                                                                                    if (i == 30)
                                                                                                                                                                    {
                                                                                                                                                                        c = (Convert.ToInt16((reader1.GetString(15))) & 16384);
                                                                                                                                                                    }
                                                                                                                                                                    else
                                                                                                                                                                    {
                                                                                                                                                                        if (i == 31)
                                                                                                                                                                        {
                                                                                                                                                                            c = (Convert.ToInt16((reader1.GetString(15))) & 32768);
                                                                                                                                                                        }
                                                                                                                                                                    }
                                                                                                                                                                }
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // A non-zero c marks the point as measured, whatever
                                            // bit produced it; zero marks it as not measured.
                                            if (c == 0)
                                            {
                                                Status_sens = "температура не была измерена";
                                                c = 0;
                                            }
                                            else
                                            {
                                                Status_sens = "температура измерена успешно";
                                                c = 0;
                                            }
                                            c = 0;
                                            // A value equal to a limit counts as reaching it: with
                                            // min = 10, a reading of 10 gives min_lim = 1. All 32
                                            // points of a row are compared with the same min and
                                            // max, those of the row's device.
                                            if (Convert.ToDouble(reader1.GetString(17 + i)) <= min)
                                            {
                                                min_lim = 1;
                                            }
                                            else
                                            {
                                                min_lim = 0;
                                            }
                                            if (Convert.ToDouble(reader1.GetString(17 + i)) >= max)
                                            {
                                                max_lim = 1;
                                            }
                                            else
                                            {
                                                max_lim = 0;
                                            }
                                            // Column 49 holds date and time in one text. Only the
                                            // part before the first space goes into the date cell,
                                            // and the time cell takes column 50.
                                            string[] strArr = reader1.GetString(49).Split(' ');
                                            // Posted with BeginInvoke from the UI thread itself,
                                            // so the row is queued and added only after sql_rd
                                            // returns. The array must follow MyDelegate_table_1's
                                            // parameter order and keep min_lim and max_lim as
                                            // byte, because the arguments are matched to those
                                            // parameter types when the call runs. Point numbers
                                            // come from i + 1, so they run 1 to 32.
                                            this.BeginInvoke(new MyDelegate_table_1(AddRow_table_1), new object[] { m.ToString(), reader1.GetString(2), "Датчик температуры",
                                                        strArr[0], reader1.GetString(50), (i +1).ToString(),
                                                        reader1.GetString(17 + i) + " C", status, status_svazi, Status_sens,
                                                        reader1.GetString(1), min_lim, max_lim});
                                        }
                                    }
                                }
                                reader1.Close();
                            }
                        }


                        //Считывание датчиков давления из базы SQLite
                        adres1 = "";
                        // Pressure part of the combined report. The address of the last row again
                        // decides whose limits are read first, and an empty period skips this part.
                        using (SQLiteDataReader reader1 = period_command("SELECT *  FROM BIV_2_table_3_PRESS WHERE " +
                        "c_date BETWEEN @start AND @stop ", conn).ExecuteReader())
                        {
                            if (reader1.HasRows)
                            {
                                while (reader1.Read())
                                {
                                    adres1 = reader1.GetString(2);
                                }
                            }
                        }
                        if (adres1 != "")
                        {
                            // Reads and stores the limits of the last pressure address. This
                            // replaces the min and max left over from the temperature part before
                            // any pressure row is judged.
                            limits_reg = read_limits.command_read_AO(adres1, number_limits_reg, Program.f1.Text_port.Text);

                            //считывание min и max порогов из ModBus
                            array[0] = limits_reg[12];
                            array[1] = limits_reg[13];
                            min = Convert.ToDouble(conv.arrayInt16_to_string(array));
                            array[0] = limits_reg[14];
                            array[1] = limits_reg[15];
                            max = Convert.ToDouble(conv.arrayInt16_to_string(array));
                            limits[adres1] = new double[] { min, max };

                            // Second pass over the pressure rows. The grid is not cleared here, so
                            // these rows are appended after whatever the temperature part left.
                            using (SQLiteDataReader reader1 = period_command("SELECT *  FROM BIV_2_table_3_PRESS WHERE " +
                           "c_date BETWEEN @start AND @stop ", conn).ExecuteReader())
                            {
                                if(reader1.HasRows)
                                {
                                    while (reader1.Read())
                                    {
                                        string Status_sens = "";
                                        // Pressure and level rows in the combined report are
                                        // numbered with the field k, not with a local counter. k is
                                        // shared with the live polls and reset only in
                                        // show_progress, so these numbers continue from whatever k
                                        // held when the report started.
                                        k++;
                                        // Limits of this row's own device, served from the
                                        // dictionary when the address was already read in this
                                        // report, even in the temperature part.
                                        row_limits(reader1.GetString(2), out min, out max);

                                        short svazi = Convert.ToInt16(reader1.GetString(5));
                                        short status_code = Convert.ToInt16(reader1.GetString(11));
                                        short propusk = Convert.ToInt16(reader1.GetString(6));
                                        status_all(svazi, status_code, propusk);

                                        // The measurement text depends only on the status code in
                                        // column 11: 0 or 1 give "Выполнен", 2 to 4 give "Не
                                        // выполнен", and any other code leaves the text empty.
                                        int c = (Convert.ToInt16((reader1.GetString(11))));
                                        if (c == 0 || c == 1)
                                        {
                                            Status_sens = "Выполнен";
                                        }
                                        else
                                        {
                                            if (c == 2 || c == 3 || c == 4)
                                            {
                                                Status_sens = "Не выполнен";
                                            }
                                        }
                                        // Column 14 holds the single pressure value of the row.
                                        // The same value sets both flags: with min 10 and max 50,
                                        // a value of 60 sets only max_lim, and 10 sets only
                                        // min_lim.
                                        if (Convert.ToDouble(reader1.GetString(14)) <= min)
                                        {
                                            min_lim = 1;
                                        }
                                        else
                                        {
                                            min_lim = 0;
                                        }
                                        if (Convert.ToDouble(reader1.GetString(14)) >= max)
                                        {
                                            max_lim = 1;
                                        }
                                        else
                                        {
                                            max_lim = 0;
                                        }
                                        // Column 15 holds date and time in one text, split at the
                                        // first space; column 16 fills the time cell.
                                        string[] strArr = reader1.GetString(15).Split(' ');
                                        // A pressure row has one point, so the point cell is
                                        // always "1", and the value gets " кПа" appended.
                                        // Numbering uses k, as the comment above says.
                                        this.BeginInvoke(new MyDelegate_table_1(AddRow_table_1), new object[] { k.ToString(), reader1.GetString(2), "Датчик давления", strArr[0],
                                                        reader1.GetString(16), "1", reader1.GetString(14) + " кПа", status, status_svazi, Status_sens,
                                                        reader1.GetString(1), min_lim, max_lim});
                                    }
                                }
                                reader1.Close();
                            }
                        }


                        //Считывание датчиков уровня из Data Base SQLite
                        adres1 = "";
                    // Level part of the combined report. It follows the same two-pass pattern,
                    // with the last row's address deciding the limits read first.
                    using (SQLiteDataReader reader1 = period_command("SELECT *  FROM BIV_2_table_3_SHIFT WHERE " +
                    "c_date BETWEEN @start AND @stop ", conn).ExecuteReader())
                    {
                        if (reader1.HasRows)
                        {
                            while (reader1.Read())
                            {
                                adres1 = reader1.GetString(2);
                            }
                        }
                    }
                    if (adres1 != "")
                        {
                            // Limits of the last level address replace those of the pressure part
                            // before the level rows are judged.
                            limits_reg = read_limits.command_read_AO(adres1, number_limits_reg, Program.f1.Text_port.Text);

                            //считывание min и max порогов из ModBus
                            array[0] = limits_reg[12];
                            array[1] = limits_reg[13];
                            min = Convert.ToDouble(conv.arrayInt16_to_string(array));
                            array[0] = limits_reg[14];
                            array[1] = limits_reg[15];
                            max = Convert.ToDouble(conv.arrayInt16_to_string(array));
                            limits[adres1] = new double[] { min, max };

                            using (SQLiteDataReader reader1 = period_command("SELECT *  FROM BIV_2_table_3_SHIFT WHERE " +
                           "c_date BETWEEN @start AND @stop ", conn).ExecuteReader())
                            {
                                if (reader1.HasRows)
                                {
                                    while (reader1.Read())
                                    {
                                        k++;
                                        // Limits for this row's device, from the dictionary or,
                                        // the first time, from the device.
                                        row_limits(reader1.GetString(2), out min, out max);
                                        short svazi = Convert.ToInt16(reader1.GetString(5));
                                        short status_code = Convert.ToInt16(reader1.GetString(11));
                                        short propusk = Convert.ToInt16(reader1.GetString(6));
                                        status_all(svazi, status_code, propusk);
                                        string Status_sens = "";
                                        // Three grid rows per database row, one for each level
                                        // point.
                                        for (int ir = 0; ir < number_point_shift; ir++)
                                        {
                                            // The mask is read again from column 14 for every
                                            // point and then narrowed to that point's two bits.
                                            int c = Convert.ToInt16((reader1.GetString(14)));
                                            if (ir == 0)
                                            {
                                                // Two bits per point: point 0 uses bits 0 and 1,
                                                // point 1 bits 2 and 3, point 2 bits 4 and 5. With
                                                // mask 38 the three points give 38 & 3 = 2, (38 &
                                                // 12) >> 2 = 1 and (38 & 48) >> 4 = 2.
                                                c = c & 3;
                                            }
                                            else
                                            {
                                                if (ir == 1)
                                                {
                                                    c = (c & 12) >> 2;
                                                }
                                                else
                                                {
                                                    if (ir == 2)
                                                    {
                                                        c = (c & 48) >> 4;
                                                    }
                                                }
                                            }

                                            // Two bits can only give 0 to 3, and each value has
                                            // its own text here, so every level point gets a
                                            // measurement text.
                                            if (c == 0)
                                            {
                                                Status_sens = "Позиционер не был найден или замер не производился";
                                            }
                                            else
                                            {
                                                if (c == 1)
                                                {
                                                    Status_sens = "Позиционер найден, сигнал получен";
                                                }
                                                else
                                                {
                                                    if (c == 2)
                                                    {
                                                        Status_sens = "Нет сигнала от позиционера";
                                                    }
                                                    else
                                                    {
                                                        if (c == 3)
                                                        {
                                                            Status_sens = "Сигнал сильно зашумлен";
                                                        }
                                                    }
                                                }
                                            }
                                            // Point ir takes its value from column 15 + ir. The
                                            // limits are inclusive, as in every other branch.
                                            if (Convert.ToDouble(reader1.GetString(15 + ir)) <= min)
                                            {
                                                min_lim = 1;
                                            }
                                            else
                                            {
                                                min_lim = 0;
                                            }
                                            if (Convert.ToDouble(reader1.GetString(15 + ir)) >= max)
                                            {
                                                max_lim = 1;
                                            }
                                            else
                                            {
                                                max_lim = 0;
                                            }
                                            // Column 33 holds date and time split at the first
                                            // space, and column 34 the time cell.
                                            string[] strArr = reader1.GetString(33).Split(' ');
                                            // The point cell shows ir + 1, so 1 to 3, and the
                                            // value gets " м" appended. All three rows of one
                                            // database row share the same k.
                                            this.BeginInvoke(new MyDelegate_table_1(AddRow_table_1), new object[] { k.ToString(), reader1.GetString(2), "Датчик уровня",
                                                                strArr[0], reader1.GetString(34), (ir +1).ToString(),  reader1.GetString(15 + ir) + " м", status,
                                                                status_svazi, Status_sens, reader1.GetString(1), min_lim, max_lim});
                                        }
                                    }
                                }
                                reader1.Close();
                            }
                        }
                    // Queued behind every row post of the combined report, so by the time it runs
                    // on the UI thread, after sql_rd has returned, all temperature, pressure and
                    // level rows are in the grid.
                    this.BeginInvoke(new MyDelegate_table_color(Table_color), new object[] { 0, min_lim, max_lim });
                }
                if(flag_sel_device == 1)
                {
                    // Temperature-only report. It uses the same two passes as the temperature part
                    // of the combined report, and clears the grid only when the period holds rows.
                    string addr = "";
                    using (SQLiteDataReader reader1 = period_command("SELECT *  FROM BIV_2_table_3_TEMPER WHERE " +
                        "c_date BETWEEN @start AND @stop", conn).ExecuteReader())
                    {
                        if (reader1.HasRows)
                        {
                            while (reader1.Read())
                            {
                                addr = reader1.GetString(2);
                            }
                        }
                    }
                    if (addr != "")
                    {
                        // Limits of the last temperature address found by the first pass, stored
                        // so that address is not read again by row_limits.
                        limits_reg = read_limits.command_read_AO(addr, number_limits_reg, Program.f1.Text_port.Text);

                        //считывание min и max порогов из ModBus
                        array[0] = limits_reg[12];
                        array[1] = limits_reg[13];
                        min = Convert.ToDouble(conv.arrayInt16_to_string(array));
                        array[0] = limits_reg[14];
                        array[1] = limits_reg[15];
                        max = Convert.ToDouble(conv.arrayInt16_to_string(array));
                        limits[addr] = new double[] { min, max };

                        // Same clearing rule as above: every row but the last is removed, from the
                        // highest index down.
                        int k_rem = dataGrid_reports.Rows.Count - 1;
                        if (k_rem > 0)
                        {
                            for (int ir = k_rem - 1; ir >= 0; ir--)
                            {
                                Remove_table(ir);
                            }
                        }
                        SQLiteCommand cmd = period_command("SELECT *  FROM BIV_2_table_3_TEMPER WHERE " +
                            "c_date BETWEEN @start AND @stop", conn);

                        // m numbers the database rows; all 32 grid rows of one database row show
                        // the same number.
                        int m = 0;
                        using (SQLiteDataReader reader1 = cmd.ExecuteReader())
                        {
                        if (reader1.HasRows)
                        {
                            while (reader1.Read())
                            {
                                m++;
                                // Each row is judged against the limits of its own device, from
                                // the dictionary or from a first read.
                                row_limits(reader1.GetString(2), out min, out max);

                                // The status code is read before the skip count here, but the same
                                // values reach status_all as in the combined branch.
                                short svazi = Convert.ToInt16(reader1.GetString(5));
                                short status_code = Convert.ToInt16(reader1.GetString(11));
                                short propusk = Convert.ToInt16(reader1.GetString(6));
                                status_all(svazi, status_code, propusk);
                                string Status_sens = "";
                                int c = 0;
                                for (int i = 0; i < number_point_temper; i++)
                                {
                                    // Same mask layout as in the combined branch: bits 0 to 15 of
                                    // column 14 cover points 1 to 16.
                                    if (i == 0)
                                    {
                                        c = (Convert.ToInt16((reader1.GetString(14))) & 1);
                                    }
                                    else
                                    {
                                        if (i == 1)
                                        {
                                            c = (Convert.ToInt16((reader1.GetString(14))) & 2);
                                        }
                                        else
                                        {
                                            if (i == 2)
                                            {
                                                c = (Convert.ToInt16((reader1.GetString(14))) & 4);
                                            }
                                            else
                                            {
                                                if (i == 3)
                                                {
                                                    c = (Convert.ToInt16((reader1.GetString(14))) & 8);
                                                }
                                                else
                                                {
                                                    if (i == 4)
                                                    {
                                                        c = (Convert.ToInt16((reader1.GetString(14))) & 16);
                                                    }
                                                    else
                                                    {
                                                        if (i == 5)
                                                        {
                                                            c = (Convert.ToInt16((reader1.GetString(14))) & 32);
                                                        }
                                                        else
                                                        {
                                                            if (i == 6)
                                                            {
                                                                c = (Convert.ToInt16((reader1.GetString(14))) & 64);
                                                            }
                                                            else
                                                            {
                                                                if (i == 7)
                                                                {
                                                                    c = (Convert.ToInt16((reader1.GetString(14))) & 128);
                                                                }
                                                                else
                                                                {
                                                                    if (i == 8)
                                                                    {
                                                                        c = (Convert.ToInt16((reader1.GetString(14))) & 256);
                                                                    }
                                                                    else
                                                                    {
                                                                        if (i == 9)
                                                                        {
                                                                            c = (Convert.ToInt16((reader1.GetString(14))) & 512);
                                                                        }
                                                                        else
                                                                        {
                                                                            if (i == 10)
                                                                            {
                                                                                c = (Convert.ToInt16((reader1.GetString(14))) & 1024);
                                                                            }
                                                                            else
                                                                            {
                                                                                if (i == 11)
                                                                                {
                                                                                    c = (Convert.ToInt16((reader1.GetString(14))) & 2048);
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (i == 12)
                                                                                    {
                                                                                        c = (Convert.ToInt16((reader1.GetString(14))) & 4096);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (i == 13)
                                                                                        {
                                                                                            c = (Convert.ToInt16((reader1.GetString(14))) & 8192);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (i == 14)
                                                                                            {
                                                                                                c = (Convert.ToInt16((reader1.GetString(14))) & 16384);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (i == 15)
                                                                                                {
                                                                                                    c = (Convert.ToInt16((reader1.GetString(14))) & 32768);
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    // Points 17 to 32 take their bit from column 15,
                                                                                                    // with i = 16 testing bit 0.
                                                                                                    if (i == 16)
                                                                                                    {
                                                                                                        c = (Convert.ToInt16((reader1.GetString(15))) & 1);
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if (i == 17)
                                                                                                        {
                                                                                                            c = (Convert.ToInt16((reader1.GetString(15))) & 2);
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if (i == 18)
                                                                                                            {
                                                                                                                c = (Convert.ToInt16((reader1.GetString(15))) & 4);
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if (i == 19)
                                                                                                                {
                                                                                                                    c = (Convert.ToInt16((reader1.GetString(15))) & 8);
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if (i == 20)
                                                                                                                    {
                                                                                                                        c = (Convert.ToInt16((reader1.GetString(15))) & 16);
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if (i == 21)
                                                                                                                        {
                                                                                                                            c = (Convert.ToInt16((reader1.GetString(15))) & 32);
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            if (i == 22)
                                                                                                                            {
                                                                                                                                c = (Convert.ToInt16((reader1.GetString(15))) & 64);
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                if (i == 23)
                                                                                                                                {
                                                                                                                                    c = (Convert.ToInt16((reader1.GetString(15))) & 128);
                                                                                                                                }
                                                                                                                                else
                                                                                                                                {
                                                                                                                                    if (i == 24)
                                                                                                                                    {
                                                                                                                                        c = (Convert.ToInt16((reader1.GetString(15))) & 256);
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                    {
                                                                                                                                        if (i == 25)
                                                                                                                                        {
                                                                                                                                            c = (Convert.ToInt16((reader1.GetString(15))) & 512);
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                        {
                                                                                                                                            if (i == 26)
                                                                                                                                            {
                                                                                                                                                c = (Convert.ToInt16((reader1.GetString(15))) & 1024);
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                            {
                                                                                                                                                if (i == 27)
                                                                                                                                                {
                                                                                                                                                    c = (Convert.ToInt16((reader1.GetString(15))) & 2048);
                                                                                                                                                }
                                                                                                                                                else
                                                                                                                                                {
                                                                                                                                                    if (i == 28)
                                                                                                                                                    {
                                                                                                                                                        c = (Convert.ToInt16((reader1.GetString(15))) & 4096);
                                                                                                                                                    }
                                                                                                                                                    else
                                                                                                                                                    {
                                                                                                                                                        if (i == 29)
                                                                                                                                                        {
                                                                                                                                                            c = (Convert.ToInt16((reader1.GetString(15))) & 8192);
                                                                                                                                                        }
                                                                                                                                                        else
                                                                                                                                                        {
                                                                                                                                                            if (i == 30)
                                                                                                                                                            {
                                                                                                                                                                c = (Convert.ToInt16((reader1.GetString(15))) & 16384);
                                                                                                                                                            }
                                                                                                                                                            else
                                                                                                                                                            {
                                                                                                                                                                if (i == 31)
                                                                                                                                                                {
                                                                                                                                                                    c = (Convert.ToInt16((reader1.GetString(15))) & 32768);
                                                                                                                                                                }
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // This uses the same limit rule as everywhere in this form:
                                    // equal to a limit counts, and min and max come from the row's
                                    // device.
                                    if (Convert.ToDouble(reader1.GetString(17 + i)) <= min)
                                    {
                                        min_lim = 1;
                                    }
                                    else
                                    {
                                        min_lim = 0;
                                    }
                                    if (Convert.ToDouble(reader1.GetString(17 + i)) >= max)
                                    {
                                        max_lim = 1;
                                    }
                                    else
                                    {
                                        max_lim = 0;
                                    }
                                    // The measured text is chosen after the limit flags; c is zero
                                    // only when the point's mask bit is clear.
                                    if (c == 0)
                                    {
                                        Status_sens = "температура не былы измерена";
                                    }
                                    else
                                    {
                                        Status_sens = "температура измерена успешно";
                                    }
                                    c = 0;
                                    // Column 49 gives the date before its first space, column 50
                                    // the time cell.
                                    string[] strArr = reader1.GetString(49).Split(' ');
                                    // Queued on the UI thread and added after sql_rd returns. The
                                    // argument order and byte types must match MyDelegate_table_1.
                                    this.BeginInvoke(new MyDelegate_table_1(AddRow_table_1), new object[] { m.ToString(), reader1.GetString(2), "Датчик температуры",
                                                    strArr[0], reader1.GetString(50), (i +1) .ToString(),
                                                    reader1.GetString(17 + i) + " С", status, status_svazi, Status_sens,
                                                    reader1.GetString(1), min_lim, max_lim});
                                }
                            }
                            reader1.Close();
                        }
                        }
                    }
                    // Posted even when the period held no temperature rows; it then colours
                    // whatever rows the grid already has.
                    this.BeginInvoke(new MyDelegate_table_color(Table_color), new object[] { 0, min_lim, max_lim });
                }
                if (flag_sel_device == 2)
                {
                    // Pressure-only report: the first pass finds the last address, the second
                    // builds one grid row per database row.
                    string adres1 = "";
                    using (SQLiteDataReader reader1 = period_command("SELECT *  FROM BIV_2_table_3_PRESS WHERE " +
                        "c_date BETWEEN @start AND @stop ", conn).ExecuteReader())
                    {
                        if (reader1.HasRows)
                        {
                            while (reader1.Read())
                            {
                                adres1 = reader1.GetString(2);
                            }
                        }
                    }
                    // Nothing is cleared and no device is read unless the first pass found a
                    // pressure row.
                    if (adres1 != "")
                    {
                        limits_reg = read_limits.command_read_AO(adres1, number_limits_reg, Program.f1.Text_port.Text);

                        //считывание min и max порогов из ModBus
                        array[0] = limits_reg[12];
                        array[1] = limits_reg[13];
                        min = Convert.ToDouble(conv.arrayInt16_to_string(array));
                        array[0] = limits_reg[14];
                        array[1] = limits_reg[15];
                        max = Convert.ToDouble(conv.arrayInt16_to_string(array));
                        limits[adres1] = new double[] { min, max };

                        // Leaves only the last row, as every clear in this form does.
                        int k_rem = dataGrid_reports.Rows.Count - 1;
                        if (k_rem > 0)
                        {
                            for (int ir = k_rem - 1; ir >= 0; ir--)
                            {
                                Remove_table(ir);
                            }
                        }
                        SQLiteCommand cmd = period_command("SELECT *  FROM BIV_2_table_3_PRESS WHERE " +
                       "c_date BETWEEN @start AND @stop ", conn);

                        // m numbers the pressure rows from 1, one grid row per database row.
                        int m = 0;
                        using (SQLiteDataReader reader1 = cmd.ExecuteReader())
                        {
                            if (reader1.HasRows)
                            {
                                while (reader1.Read())
                                {
                                    string Status_sens = "";
                                    m++;
                                    // Limits of this row's own device, cached in the dictionary
                                    // per address.
                                    row_limits(reader1.GetString(2), out min, out max);

                                    short svazi = Convert.ToInt16(reader1.GetString(5));
                                    short status_code = Convert.ToInt16(reader1.GetString(11));
                                    short propusk = Convert.ToInt16(reader1.GetString(6));
                                    status_all(svazi, status_code, propusk);

                                    // Status code 0 or 1 means the reading was done, 2 to 4 that
                                    // it was not. Other codes leave the text empty.
                                    int c = (Convert.ToInt16((reader1.GetString(11))));
                                    if (c == 0 || c == 1)
                                    {
                                        Status_sens = "Выполнен";
                                    }
                                    else
                                    {
                                        if (c == 2 || c == 3 || c == 4)
                                        {
                                            Status_sens = "Не выполнен";
                                        }
                                    }
                                    // Column 14 is compared with the limits, and a value equal to
                                    // a limit sets its flag.
                                    if (Convert.ToDouble(reader1.GetString(14)) <= min)
                                    {
                                        min_lim = 1;
                                    }
                                    else
                                    {
                                        min_lim = 0;
                                    }
                                    if (Convert.ToDouble(reader1.GetString(14)) >= max)
                                    {
                                        max_lim = 1;
                                    }
                                    else
                                    {
                                        max_lim = 0;
                                    }
                                    // Column 15 gives the date before its first space, column 16
                                    // the time.
                                    string[] strArr = reader1.GetString(15).Split(' ');
                                    // The point cell is always "1" for pressure, and the value
                                    // gets " кПа" appended.
                                    this.BeginInvoke(new MyDelegate_table_1(AddRow_table_1), new object[] { m.ToString(), reader1.GetString(2), "Датчик давления",
                                                            strArr[0], reader1.GetString(16), "1",
                                                            reader1.GetString(14) + " кПа", status, status_svazi, Status_sens, reader1.GetString(1),
                                                            min_lim, max_lim});
                                }
                            }
                            reader1.Close();
                        }
                    }
                    // Colouring runs after the pressure rows, since it is queued behind them.
                    this.BeginInvoke(new MyDelegate_table_color(Table_color), new object[] { 0, min_lim, max_lim });
                }
                if (flag_sel_device == 3)
                {
                    // Level-only report with the same two passes. It builds three grid rows per
                    // database row.
                    string adres1 = "";
                    using (SQLiteDataReader reader1 = period_command("SELECT *  FROM BIV_2_table_3_SHIFT WHERE " +
                    "c_date BETWEEN @start AND @stop ", conn).ExecuteReader())
                    {
                        if (reader1.HasRows)
                        {
                            while (reader1.Read())
                            {
                                adres1 = reader1.GetString(2);
                            }
                        }
                    }
                    // When the first pass found nothing, the grid keeps its rows and no device is
                    // read.
                    if (adres1 != "")
                    {
                        limits_reg = read_limits.command_read_AO(adres1, number_limits_reg, Program.f1.Text_port.Text);

                        //считывание min и max порогов из ModBus
                        array[0] = limits_reg[12];
                        array[1] = limits_reg[13];
                        min = Convert.ToDouble(conv.arrayInt16_to_string(array));
                        array[0] = limits_reg[14];
                        array[1] = limits_reg[15];
                        max = Convert.ToDouble(conv.arrayInt16_to_string(array));
                        limits[adres1] = new double[] { min, max };

                        // Clears all rows but the last before the level rows are queued.
                        int k_rem = dataGrid_reports.Rows.Count - 1;
                        if (k_rem > 0)
                        {
                            for (int ir = k_rem - 1; ir >= 0; ir--)
                            {
                                Remove_table(ir);
                            }
                        }
                        SQLiteCommand cmd = period_command("SELECT *  FROM BIV_2_table_3_SHIFT WHERE " +
                       "c_date BETWEEN @start AND @stop ", conn);

                        // m numbers database rows; the three rows of one database row share it.
                        int m = 0;
                        using (SQLiteDataReader reader1 = cmd.ExecuteReader())
                        {
                            if (reader1.HasRows)
                            {
                                while (reader1.Read())
                                {
                                    m++;
                                    // Limits of the row's own device, read over Modbus only the
                                    // first time its address appears.
                                    row_limits(reader1.GetString(2), out min, out max);

                                    short svazi = Convert.ToInt16(reader1.GetString(5));
                                    short status_code = Convert.ToInt16(reader1.GetString(11));
                                    short propusk = Convert.ToInt16(reader1.GetString(6));
                                    status_all(svazi, status_code, propusk);
                                    string Status_sens = "";
                                    // One grid row per level point, three per database row.
                                    for (int ir = 0; ir < number_point_shift; ir++)
                                    {
                                        // The mask in column 14 is narrowed below to the point's
                                        // two bits, the same layout as in the combined branch.
                                        int c = (Convert.ToInt16((reader1.GetString(14))));
                                        if (ir == 0)
                                        {
                                            c = c & 3;
                                        }
                                        else
                                        {
                                            if (ir == 1)
                                            {
                                                c = (c & 12) >> 2;
                                            }
                                            else
                                            {
                                                if (ir == 2)
                                                {
                                                    c = (c & 48) >> 4;
                                                }
                                            }
                                        }

                                        // Each of the four possible two-bit values has its own
                                        // text, so Status_sens is always set.
                                        if (c == 0)
                                        {
                                            Status_sens = "Позиционер не был найден или замер не производился";
                                        }
                                        else
                                        {
                                            if (c == 1)
                                            {
                                                Status_sens = "Позиционер найден, сигнал получен";
                                            }
                                            else
                                            {
                                                if (c == 2)
                                                {
                                                    Status_sens = "Нет сигнала от позиционера";
                                                }
                                                else
                                                {
                                                    if (c == 3)
                                                    {
                                                        Status_sens = "Сигнал сильно зашумлен";
                                                    }
                                                }
                                            }
                                        }
                                        // Point ir reads column 15 + ir, and the limits count as
                                        // reached when the value equals them.
                                        if (Convert.ToDouble(reader1.GetString(15 + ir)) <= min)
                                        {
                                            min_lim = 1;
                                        }
                                        else
                                        {
                                            min_lim = 0;
                                        }
                                        if (Convert.ToDouble(reader1.GetString(15 + ir)) >= max)
                                        {
                                            max_lim = 1;
                                        }
                                        else
                                        {
                                            max_lim = 0;
                                        }
                                        // Column 33 gives the date before the first space, column
                                        // 34 the time.
                                        string[] strArr = reader1.GetString(33).Split(' ');
                                        // The point cell shows ir + 1 and the value ends in " м".
                                        // The argument types must match MyDelegate_table_1.
                                        this.BeginInvoke(new MyDelegate_table_1(AddRow_table_1), new object[] { m.ToString(), reader1.GetString(2), "Датчик уровня",
                                                                strArr[0], reader1.GetString(34), (ir +1).ToString(),
                                                                reader1.GetString(15 + ir) + " м", status, status_svazi, Status_sens, reader1.GetString(1),
                                                                min_lim, max_lim});
                                    }
                                }
                                reader1.Close();
                            }
                        }
                    }
                }
                // A thrown exception goes to the catch below, which closes the connection, shows the
                // error and leaves the rows already posted.
                conn.Close();
                // Queued after every row post, so it runs on the finished grid once sql_rd has
                // returned. In branches that already posted a colouring call, this one goes over
                // the same rows again.
                this.BeginInvoke(new MyDelegate_table_color(Table_color), new object[] { 0, min_lim, max_lim });
            }
            catch (Exception ex)
            {
                // Connection is null when the failure comes before it is assigned, which the
                // null-conditional call allows for.
                m_sqlCmd.Connection?.Close();
                // Rows queued before the failure still reach the grid after this message, because
                // their posts are already waiting for the UI thread.
                MessageBox.Show("Error: " + ex.Message);
            }
        }
        /// <summary>
        /// Restores f1's polling, shows f1 and closes this form. Close raises FormClosed, whose
        /// handler again sets prep to 0, starts the timer and shows f1, so those steps run twice on
        /// this path. The empty catch hides any failure among them.
        /// </summary>
        private void but_exit_Click(object sender, EventArgs e)
        {
            try
            {
                // prep back to 0 undoes the 1 set in Reports_Load.
                Program.f1.prep = 0;
                Program.f1.timer_mobus.Start();
                Program.f1.timer_mobus.Enabled = true;
                // Resets the text of f1's ID selector. The title-bar close path skips this step.
                Program.f1.ID_select.Text = "ModBus ID";
                Program.f1.ID_select.EndUpdate();
                Program.f1.Show();
                this.Close();
            }
            catch
            {

            }
        }

        /// <summary>
        /// This pauses the polling of Program.f1 while the form is open: prep is set to 1,
        /// timer_mobus is stopped and Program.f1.t is joined. but_exit_Click, menu_exit_Click and
        /// Reports_FormClosed undo this when leaving.
        /// </summary>
        private void Reports_Load(object sender, EventArgs e)
        {
            // The form opens at the position f1 holds in its x_loc and y_loc.
            Location = new System.Drawing.Point(Program.f1.x_loc, Program.f1.y_loc);
            // The report-type menu stays disabled until but_reports_Click enables it with the
            // first report.
            Vid.Enabled = false;
            // Index 0 is the all-sensors entry, matching flag_sel_device = 0 set below.
            SelectComboBox.SelectedIndex = 0;
            // The radio buttons have AutoCheck off, so their state changes only through code such
            // as this and the two view menu handlers.
            radioButton_Tabl.Checked = true;
            radioButton_Graph.Checked = false;
            lab_search.Visible = false;
            // Export stays off until a report exists. show_progress and the archive branch of
            // but_reports_Click turn it on.
            Export_rep.Enabled = false;
            flag_sel_device = 0;
            but_reports.Enabled = true;
            // f1's prep is set to 1 before its timer is stopped, and the three steps below undo
            // nothing that an exit path does not restore.
            Program.f1.prep = 1;
            Program.f1.timer_mobus.Stop();
            Program.f1.timer_mobus.Enabled = false;
            // Join blocks the UI thread until f1's worker thread has ended, so Load does not
            // return, and no report can be started, while that thread still runs.
            Program.f1.t.Join();
            // One ToolTip object serves the two buttons and the date picker.
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(but_exit, "Возврат в предыдущий экран");
            toolTip.SetToolTip(but_reports, "Формирование отчета");
            toolTip.SetToolTip(dateTimePicker1, "Выбор даты и времени");
            dataGrid_reports.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            // Overrides the designer's no-wrap default cell style. AllCellsExceptHeaders then
            // grows each row to fit its wrapped text.
            dataGrid_reports.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dataGrid_reports.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
        }

        /// <summary>
        /// Program.f1 is shown again and its polling resumed on every close path, including the
        /// title-bar button.
        /// </summary>
        private void Reports_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.f1.prep = 0;
            // Start enables the timer by itself. This path leaves f1's ID selector text as it is.
            Program.f1.timer_mobus.Start();
            Program.f1.Show();

        }

        /// <summary>
        /// Starts a report for the chosen period and sensor type. A live report clears the grid and
        /// polls on a background thread, so this handler returns at once. An archive report runs
        /// sql_rd here and blocks until it is done, then enables export.
        /// </summary>
        private void but_reports_Click(object sender, EventArgs e)
        {
            // The report-type menu becomes usable once any report has been started.
            Vid.Enabled = true;
            if (flag_type_period == 0)
            {
                Period_lab.Text = "Текущие измерения";
                // The button is disabled while a live poll runs. show_progress leaves it disabled
                // when the run ends, and the period and sensor menus enable it again.
                but_reports.Enabled = false;
                // h counts every row, the last one included.
                int h = dataGrid_reports.Rows.Count;
                if (h > 1)
                {
                    // The removals are queued with BeginInvoke before the thread starts, so on the
                    // UI thread they run before any row the thread posts. Going from h - 2 down to
                    // 0 leaves the last row: with h = 4, indexes 2, 1 and 0 are queued.
                    for (int i = h - 2; i >= 0; i--)
                    {
                        this.BeginInvoke(new MyDelegate_table_1_remove(Remove_table_1), new object[] { i });
                    }
                }
                // One of four thread bodies is chosen by flag_sel_device. t is replaced on each
                // start, and nothing here waits for a thread from an earlier run.
                if (flag_sel_device == 0)
                {
                    t = new Thread(new ThreadStart(All));
                    t.IsBackground = true;
                    t.Start();
                }
                if (flag_sel_device == 1)
                {
                    t = new Thread(new ThreadStart(Temper));
                    t.IsBackground = true;
                    t.Start();
                }
                if (flag_sel_device == 2)
                {
                    t = new Thread(new ThreadStart(Press));
                    t.IsBackground = true;
                    t.Start();
                }
                if (flag_sel_device == 3)
                {
                    t = new Thread(new ThreadStart(Shift));
                    t.IsBackground = true;
                    t.Start();
                }
            }
            else
            {
                if (flag_type_period == 1)
                {
                   
                    Period_lab.Text = "Интервал времени";
                    // sql_rd runs on the UI thread. Its row and colour posts queue behind it and
                    // appear once this handler has returned.
                    sql_rd();
                    // Export is enabled even if sql_rd failed, in which case it exports whatever
                    // rows reach the grid.
                    Export_rep.Enabled = true;
                }
            }

        }


        //*********************************************
        private void All()
        {
            // Live poll of all sensor types. For each of the 31 slots of Program.f1.adr_massiv
            // holding a non-zero address, it sends a pressure, a level and a temperature request
            // and posts grid rows for each reply whose type word matches. Each slot then posts one
            // progress step, and after the last slot one colouring call.
            read_limits = new ModBus_ReadAO_03();
            int number_limits_reg = 16;
            short[] limits_reg = new short[number_limits_reg];
            Byte min_lim = 0;
            Byte max_lim = 0;
            short[] array = new short[2];
            double min = 0;
            double max = 0;

            // Restarts the count that is then raised to 31 by the first loop.
            max1 = 0;
            if (flag_type_period == 0)
                {
                string Status_sens = "";
                // The text of f1's address box goes into the last visible column of every row this
                // run builds.
                string biv3 = Program.f1.text_address.Text;
                // Writes 0 back into the shared choice so it matches this method's sensor set.
                flag_sel_device = 0;
                // Placeholder only; each request below replaces the whole array with the device's
                // reply.
                short[] shtTxData_Port1 = new short[100];
                int txLength_Port1;
                short adres1 = 0;
                int j = 0;        //увеличение на 1 для подсчета однотипных датчиков
                // m counts pressure rows and g temperature points. Like j, both grow across all
                // devices, so the point cell shows a running count for the run, not a position
                // within one device.
                int m = 0;
                int g = 0;
                // Takes k for the first row of a device and is cleared after each post, so only
                // the first row of a device's group shows a number.
                string Number = "";
                // Counts every slot, zero or not, unlike Press, Shift and Temper, which count only
                // non-zero addresses. This matches All posting a progress step for every slot.
                for (int i = 0; i < 31; i++)
                {
                    adres1 = Program.f1.adr_massiv[i];
                    max1++;
                }

                    for (int i = 0; i < 31; i++)
                    {
                        adres1 = Program.f1.adr_massiv[i];
                        string Status = "";
                        // Clearing word 0 means no row is posted from stale data if no request is
                        // sent for this slot.
                        shtTxData_Port1[0] = 0;
                        // A slot holding 0 sends no request and posts no row, but still posts its
                        // progress step below.
                        if (adres1 != 0)
                        {
                            //запрос давления
                            txLength_Port1 = 18;
                            // An 18-word request. The pressure value is read from indexes 16 and
                            // 17, which an 18-word reply just covers.
                            shtTxData_Port1 = read_byte.command_read_byte(adres1, port_name, txLength_Port1);
                            // The same sixteen registers are read after each of the three
                            // requests. Indices 12 to 15 are used, so number_limits_reg must
                            // stay at 16 or more.
                            limits_reg = read_limits.command_read_AO(adres1.ToString(), number_limits_reg, Program.f1.Text_port.Text); 

                            //считывание min и max порогов из ModBus
                            array[0] = limits_reg[12];
                            array[1] = limits_reg[13];
                            min = Convert.ToDouble(conv.arrayInt16_to_string(array));
                            array[0] = limits_reg[14];
                            array[1] = limits_reg[15];
                            max = Convert.ToDouble(conv.arrayInt16_to_string(array));

                            // Word 1 is the reply's type. In this method, 48 to 63 marks a
                            // pressure reply, 16 to 31 a level reply and 32 to 47 a temperature
                            // reply. A reply of another type posts nothing for this request.
                            if (shtTxData_Port1[1] >= 48 && shtTxData_Port1[1] < 64)
                            {
                                // The two words of the value are copied into their own array for
                                // the conversion.
                                short[] pair = new short[2];
                                pair[0] = shtTxData_Port1[16];
                                pair[1] = shtTxData_Port1[17];
                                // The pair is turned into text and parsed, then rounded to three
                                // decimals: 12.34567 times 1000 is 12345.67, rounded to 12346,
                                // divided back to 12.346.
                                double n = Convert.ToDouble(conv.arrayInt16_to_string(pair));
                                    n = Math.Round(n * 1000) / 1000;

                                    // Limits are inclusive: with min 10 and max 50, a value of 10
                                    // sets min_lim, 50 sets max_lim, and a value between them
                                    // clears both.
                                    if (n <= min)
                                    {
                                        min_lim = 1;
                                    }
                                    else
                                    {
                                        min_lim = 0;
                                    }
                                    if (n >= max)
                                    {
                                        max_lim = 1;
                                    }
                                    else
                                    {
                                        max_lim = 0;
                                    }
                                    //записываем номер БИВ2 в таблицу
                                    if (shtTxData_Port1[0] != 0)
                                    {
                                        // k advances once per device reply with a non-zero word 0.
                                        // It is the field shared with the other live methods,
                                        // reset only when show_progress ends a run.
                                        k++;
                                        Number = Convert.ToString(k);
                                    }
                                    else
                                    {
                                        Number = "";
                                    }
                                    // Word 0 is the device number that goes into the address cell.
                                    // When it is 0, no pressure row is posted and m stays as it
                                    // was.
                                    if (shtTxData_Port1[0] != 0)
                                    {
                                        m = m + 1;
                                        // Word 13 is the status code: 0 and 1 count as a reading
                                        // done, 2 to 4 as not done. Other codes leave Status empty
                                        // and Status_sens with the text of the previous pressure
                                        // row.
                                        if (shtTxData_Port1[13] == 0)       //считывание статуса замера
                                        {
                                            Status = "Замер выполнен успешно";
                                            Status_sens = "Выполнен";
                                        }
                                        else
                                        {
                                            if (shtTxData_Port1[13] == 1)
                                            {
                                                Status = "Превышение порога";
                                                Status_sens = "Выполнен";
                                            }
                                            else
                                            {
                                                if (shtTxData_Port1[13] == 2)
                                                {
                                                    Status = "ПП не отвечает";
                                                    Status_sens = "Не выполнен";
                                                }
                                                else
                                                {
                                                    if (shtTxData_Port1[13] == 3)
                                                    {
                                                        Status = "Ошибка данных";
                                                        Status_sens = "Не выполнен";
                                                    }
                                                    else
                                                    {
                                                        if (shtTxData_Port1[13] == 4)
                                                        {
                                                            Status = "Отказ оборудования";
                                                            Status_sens = "Не выполнен";
                                            }
                                                    }
                                                }
                                            }

                                        }
                                        // Date and time are those of the moment the row is built,
                                        // not of the device's measurement. ToLongTimeString
                                        // follows the current culture.
                                        string date = System.DateTime.Now.ToString("yyyy-MM-dd");

                                        string time = System.DateTime.Now.ToLongTimeString();
                                        string valS = n.ToString();

                                        string status_svaz = "";
                                        // The low two bits of word 3 give the link state, and word
                                        // 4 the skip count when those bits are 0 or 1. This is the
                                        // same rule status_all applies to archive rows.
                                        if ((shtTxData_Port1[3] & 3) < 2)
                                        {
                                            status_svaz = "Пропусков " + shtTxData_Port1[4].ToString();
                                        }
                                        else
                                        {
                                            if ((shtTxData_Port1[3] & 3) == 2)
                                            {
                                                status_svaz = "Зарегистрирован";
                                            }
                                            else
                                            {
                                                if ((shtTxData_Port1[3] & 3) == 3)
                                                {
                                                    status_svaz = "Сеанс состоялся";
                                                }
                                            }
                                        }

                                        // The pressure row uses m as its point number and word 0
                                        // as its address. The argument order and byte types must
                                        // match MyDelegate_table_1.
                                        this.BeginInvoke(new MyDelegate_table_1(AddRow_table_1), new object[] { Number, shtTxData_Port1[0].ToString(), "Датчик давления", date,
                                                            time, m.ToString(), valS + " кПа", Status, status_svaz, Status_sens, biv3, min_lim, max_lim});
                                        Number = "";
                                    }
                            }

                            //запрос уровня
                            txLength_Port1 = 41;
                            // A 41-word request. The three level values are the pairs at 17, 19
                            // and 21, and their status bits sit in word 16.
                            shtTxData_Port1 = read_byte.command_read_byte(adres1, port_name, txLength_Port1);
                            limits_reg = read_limits.command_read_AO(adres1.ToString(), number_limits_reg, Program.f1.Text_port.Text); 

                            //считывание min и max порогов из ModBus
                            array[0] = limits_reg[12];
                            array[1] = limits_reg[13];
                            min = Convert.ToDouble(conv.arrayInt16_to_string(array));
                            array[0] = limits_reg[14];
                            array[1] = limits_reg[15];
                            max = Convert.ToDouble(conv.arrayInt16_to_string(array));

                            // Only a level reply, type 16 to 31, produces level rows.
                            if (shtTxData_Port1[1] >= 16 && shtTxData_Port1[1] < 32)
                            {
                                //записываем номер БИВ2 в таблицу
                                if (shtTxData_Port1[0] != 0)
                                {
                                    // k advances once per level device, before its point loop, so
                                    // the three rows of one device share one number on the first
                                    // row.
                                    k++;
                                    Number = Convert.ToString(k);
                                }
                                else
                                {
                                    Number = "";
                                }
                                // id takes 17, 19 and 21, giving three rows per level device; each
                                // reads the pair id and id + 1.
                                for (int id = start_point_shift; id <= end_point_shift; id = id + 2)
                                 {
                                    // A zero device number in word 0 posts no rows and leaves j
                                    // unchanged.
                                    if (shtTxData_Port1[0] != 0)
                                    {
                                        j = j + 1;
                                        // Status comes from word 13 with the same five codes as
                                        // the pressure part.
                                        if (shtTxData_Port1[13] == 0)
                                        {
                                            Status = "Замер выполнен успешно";
                                        }
                                        else
                                        {
                                            if (shtTxData_Port1[13] == 1)
                                            {
                                                Status = "Превышение порога";
                                            }
                                            else
                                            {
                                                if (shtTxData_Port1[13] == 2)
                                                {
                                                    Status = "ПП не отвечает";
                                                }
                                                else
                                                {
                                                    if (shtTxData_Port1[13] == 3)
                                                    {
                                                        Status = "Ошибка данных";
                                                    }
                                                    else
                                                    {
                                                        if (shtTxData_Port1[13] == 4)
                                                        {
                                                            Status = "Отказ оборудования";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    
                                            // The pair for this point starts at id.
                                            short[] pair = new short[2];
                                            pair[0] = shtTxData_Port1[id];
                                            pair[1] = shtTxData_Port1[id + 1];
                                            // Turned into text, parsed, and rounded to three
                                            // decimals below, as for pressure.
                                            double n = Convert.ToDouble(conv.arrayInt16_to_string(pair));
                                            n = Math.Round(n * 1000) / 1000;

                                            // Inclusive limits: a level equal to min or max sets
                                            // that flag.
                                            if (n <= min)
                                            {
                                                min_lim = 1;
                                            }
                                            else
                                            {
                                                min_lim = 0;
                                            }
                                            if (n >= max)
                                            {
                                                max_lim = 1;
                                            }
                                            else
                                            {
                                                max_lim = 0;
                                            }

                                            // Timestamp taken per row, at posting time.
                                            string date = System.DateTime.Now.ToString("yyyy-MM-dd");

                                            string time = System.DateTime.Now.ToLongTimeString();
                                            string valS = n.ToString();

                                            string status_svaz = "";
                                            // Link state from the low two bits of word 3; 0 and 1
                                            // show the skip count from word 4.
                                            if ((shtTxData_Port1[3] & 3) < 2)
                                            {
                                                status_svaz = "Пропусков " + shtTxData_Port1[4].ToString();
                                            }
                                            else
                                            {
                                                if ((shtTxData_Port1[3] & 3) == 2)
                                                {
                                                    status_svaz = "Зарегистрирован";
                                                }
                                                else
                                                {
                                                    if ((shtTxData_Port1[3] & 3) == 3)
                                                    {
                                                        status_svaz = "Сеанс состоялся";
                                                    }
                                                }
                                            }

                                            // Reset for each point, so every level row carries its
                                            // own text.
                                            Status_sens = "";
                                            // Two status bits per point in word 16: id 17 uses
                                            // bits 0 and 1, id 19 bits 2 and 3, id 21 bits 4 and
                                            // 5. With word 16 = 38, the three points give 2, 1 and
                                            // 2.
                                            int sens_stat = 0;
                                            if (id == 17)
                                            {
                                                sens_stat = shtTxData_Port1[16] & 3;
                                            }
                                            else
                                            {
                                                if (id == 19)
                                                {
                                                    sens_stat = (shtTxData_Port1[16] & 12) >> 2;
                                                }
                                                else
                                                {
                                                    if (id == 21)
                                                    {
                                                        sens_stat = (shtTxData_Port1[16] & 48) >> 4;
                                                    }
                                                }
                                            }

                                            // Two bits give only 0 to 3, and each value has its
                                            // own text, so every level row gets one.
                                            if (sens_stat == 0)
                                            {
                                                Status_sens = "Позиционер не был найден или замер не производился";
                                            }
                                            else
                                            {
                                                if (sens_stat == 1)
                                                {
                                                    Status_sens = "Позиционер найден, сигнал получен";
                                                }
                                                else
                                                {
                                                    if (sens_stat == 2)
                                                    {
                                                        Status_sens = "Нет сигнала от позиционера";
                                                    }
                                                    else
                                                    {
                                                        if (sens_stat == 3)
                                                        {
                                                            Status_sens = "Сигнал сильно зашумлен";
                                                        }
                                                    }
                                                }
                                            }
                                            // The point cell shows j, counting all level points of
                                            // the run: two devices give 1 to 3 and then 4 to 6.
                                            this.BeginInvoke(new MyDelegate_table_1(AddRow_table_1), new object[] { Number, shtTxData_Port1[0].ToString(), "Датчик уровня", date,
                                                                time, j.ToString(), valS + " м", Status, status_svaz, Status_sens, biv3, min_lim, max_lim});
                                            Number = "";
                                     }
                                 }
                            }

                            //запрос температуры
                            txLength_Port1 = 84;
                            // An 84-word request for temperature. The values are the pairs from 20
                            // to 82, and which of the 32 points were measured is told by words 16
                            // and 17.
                            shtTxData_Port1 = read_byte.command_read_byte(adres1, port_name, txLength_Port1);
                            // The same limits are read again for this request; indexes 12 to 15
                            // hold them.
                            limits_reg = read_limits.command_read_AO(adres1.ToString(), number_limits_reg, Program.f1.Text_port.Text);

                            //считывание min и max порогов из ModBus
                            array[0] = limits_reg[12];
                            array[1] = limits_reg[13];
                            min = Convert.ToDouble(conv.arrayInt16_to_string(array));
                            array[0] = limits_reg[14];
                            array[1] = limits_reg[15];
                            max = Convert.ToDouble(conv.arrayInt16_to_string(array));

                            // Only a temperature reply, type 32 to 47, produces temperature rows.
                            if (shtTxData_Port1[1] > 31 && shtTxData_Port1[1] < 48)
                            {

                                //записываем номер БИВ2 в таблицу
                                if (shtTxData_Port1[0] != 0)
                                {
                                    // One k per temperature device, shown on its first row only.
                                    k++;
                                    Number = Convert.ToString(k);
                                }
                                else
                                {
                                    Number = "";
                                }
                                // Holds the measured bit of the current point and is reset to 0
                                // after each row.
                                int f = 0;
                                // 32 rows per temperature device, one for each pair from 20 to 82.
                                for (int id = start_point_temper; id <= end_point_temper; id = id + 2)
                                {
                                    // A zero device number posts none of the 32 rows.
                                    if (shtTxData_Port1[0] != 0)
                                    {
                                        // g keeps counting across devices: a second device's
                                        // points are numbered 33 to 64.
                                        g = g + 1;

                                        // Status text from word 13, codes 0 to 4 as in the other
                                        // parts.
                                        if (shtTxData_Port1[13] == 0)
                                        {
                                            Status = "Замер выполнен успешно";
                                        }
                                        else
                                        {
                                            if (shtTxData_Port1[13] == 1)
                                            {
                                                Status = "Превышение порога";
                                            }
                                            else
                                            {
                                                if (shtTxData_Port1[13] == 2)
                                                {
                                                    Status = "ПП не отвечает";
                                                }
                                                else
                                                {
                                                    if (shtTxData_Port1[13] == 3)
                                                    {
                                                        Status = "Ошибка данных";
                                                    }
                                                    else
                                                    {
                                                        if (shtTxData_Port1[13] == 4)
                                                        {
                                                            Status = "Отказ оборудования";
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // The pair at id and id + 1 is this point's value.
                                        short[] pair = new short[2];
                                        pair[0] = shtTxData_Port1[id];
                                        pair[1] = shtTxData_Port1[id + 1];
                                        // Rounded to three decimals below before it is compared
                                        // and shown.
                                        double n = Convert.ToDouble(conv.arrayInt16_to_string(pair));
                                        n = Math.Round(n * 1000) / 1000;

                                        // Inclusive limits, the same min and max for all 32 points
                                        // of the device.
                                        if (n <= min)
                                        {
                                            min_lim = 1;
                                        }
                                        else
                                        {
                                            min_lim = 0;
                                        }
                                        if (n >= max)
                                        {
                                            max_lim = 1;
                                        }
                                        else
                                        {
                                            max_lim = 0;
                                        }

                                        // Timestamp taken at posting time for each of the 32 rows.
                                        string date = System.DateTime.Now.ToString("yyyy-MM-dd");

                                        string time = System.DateTime.Now.ToLongTimeString();
                                        string valS = n.ToString();

                                        string status_svaz = "";
                                        // Link text from the low two bits of word 3, with the skip
                                        // count from word 4 for 0 and 1.
                                        if ((shtTxData_Port1[3] & 3) < 2)
                                        {
                                            status_svaz = "Пропусков " + shtTxData_Port1[4].ToString();
                                        }
                                        else
                                        {
                                            if ((shtTxData_Port1[3] & 3) == 2)
                                            {
                                                status_svaz = "Зарегистрирован";
                                            }
                                            else
                                            {
                                                if ((shtTxData_Port1[3] & 3) == 3)
                                                {
                                                    status_svaz = "Сеанс состоялся";
                                                }
                                            }
                                        }
                                        // Each id maps to one bit: id 20 + 2b tests bit b of word
                                        // 16 for b from 0 to 15, and id 52 + 2b tests bit b of
                                        // word 17. For id 60, b = 4 in word 17, so the mask is 16.
                                        if (id == 20)
                                        {
                                            f = shtTxData_Port1[16] & 1;
                                        }
                                        else
                                        {
                                            if (id == 22)
                                            {
                                                f = shtTxData_Port1[16] & 2;
                                            }
                                            else
                                            {
                                                if (id == 24)
                                                {
                                                    f = shtTxData_Port1[16] & 4;
                                                }
                                                else
                                                {
                                                    if (id == 26)
                                                    {
                                                        f = shtTxData_Port1[16] & 8;
                                                    }
                                                    else
                                                    {
                                                        if (id == 28)
                                                        {
                                                            f = shtTxData_Port1[16] & 16;
                                                        }
                                                        else
                                                        {
                                                            if (id == 30)
                                                            {
                                                                f = shtTxData_Port1[16] & 32;
                                                            }
                                                            else
                                                            {
                                                                if (id == 32)
                                                                {
                                                                    f = shtTxData_Port1[16] & 64;
                                                                }
                                                                else
                                                                {
                                                                    if (id == 34)
                                                                    {
                                                                        f = shtTxData_Port1[16] & 128;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (id == 36)
                                                                        {
                                                                            f = shtTxData_Port1[16] & 256;
                                                                        }
                                                                        else
                                                                        {
                                                                            if (id == 38)
                                                                            {
                                                                                f = shtTxData_Port1[16] & 512;
                                                                            }
                                                                            else
                                                                            {
                                                                                if (id == 40)
                                                                                {
                                                                                    f = shtTxData_Port1[16] & 1024;
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (id == 42)
                                                                                    {
                                                                                        f = shtTxData_Port1[16] & 2048;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (id == 44)
                                                                                        {
                                                                                            f = shtTxData_Port1[16] & 4096;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (id == 46)
                                                                                            {
                                                                                                f = shtTxData_Port1[16] & 8192;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (id == 48)
                                                                                                {
                                                                                                    f = shtTxData_Port1[16] & 16384;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (id == 50)
                                                                                                    {
                                                                                                        // Bit 15 of word 16: a short with that bit set is
                                                                                                        // negative, yet promoted to int and masked with
                                                                                                        // 32768 it still gives 32768, so the point counts as
                                                                                                        // measured.
                                                                                                        f = shtTxData_Port1[16] & 32768;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        // From id 52 the bits come from word 17, starting
                                                                                                        // again at bit 0.
                                                                                                        if (id == 52)
                                                                                                        {
                                                                                                            f = shtTxData_Port1[17] & 1;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if (id == 54)
                                                                                                            {
                                                                                                                f = shtTxData_Port1[17] & 2;
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if (id == 56)
                                                                                                                {
                                                                                                                    f = shtTxData_Port1[17] & 4;
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if (id == 58)
                                                                                                                    {
                                                                                                                        f = shtTxData_Port1[17] & 8;
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if (id == 60)
                                                                                                                        {
                                                                                                                            f = shtTxData_Port1[17] & 16;
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            if (id == 62)
                                                                                                                            {
                                                                                                                                f = shtTxData_Port1[17] & 32;
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                if (id == 64)
                                                                                                                                {
                                                                                                                                    f = shtTxData_Port1[17] & 64;
                                                                                                                                }
                                                                                                                                else
                                                                                                                                {
                                                                                                                                    if (id == 66)
                                                                                                                                    {
                                                                                                                                        f = shtTxData_Port1[17] & 128;
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                    {
                                                                                                                                        if (id == 68)
                                                                                                                                        {
                                                                                                                                            f = shtTxData_Port1[17] & 256;
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                        {
                                                                                                                                            if (id == 70)
                                                                                                                                            {
                                                                                                                                                f = shtTxData_Port1[17] & 512;
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                            {
                                                                                                                                                if (id == 72)
                                                                                                                                                {
                                                                                                                                                    f = shtTxData_Port1[17] & 1024;
                                                                                                                                                }
                                                                                                                                                else
                                                                                                                                                {
                                                                                                                                                    if (id == 74)
                                                                                                                                                    {
                                                                                                                                                        f = shtTxData_Port1[17] & 2048;
                                                                                                                                                    }
                                                                                                                                                    else
                                                                                                                                                    {
                                                                                                                                                        if (id == 76)
                                                                                                                                                        {
                                                                                                                                                            f = shtTxData_Port1[17] & 4096;
                                                                                                                                                        }
                                                                                                                                                        else
                                                                                                                                                        {
                                                                                                                                                            if (id == 78)
                                                                                                                                                            {
                                                                                                                                                                f = shtTxData_Port1[17] & 8192;
                                                                                                                                                            }
                                                                                                                                                            else
                                                                                                                                                            {
                                                                                                                                                                if (id == 80)
                                                                                                                                                                {
                                                                                                                                                                    f = shtTxData_Port1[17] & 16384;
                                                                                                                                                                }
                                                                                                                                                                else
                                                                                                                                                                {
                                                                                                                                                                    if (id == 82)
                                                                                                                                                                    {
                                                                                                                                                                        f = shtTxData_Port1[17] & 32768;
                                                                                                                                                                    }
                                                                                                                                                                }
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // Any non-zero f marks the point as measured.
                                        if (f == 0)
                                        {
                                            Status_sens = "температура не былы измерена";
                                        }
                                        else
                                        {
                                            Status_sens = "температура измерена успешно";
                                        }
                                        // Cleared so the next point starts from zero before its
                                        // own bit is tested.
                                        f = 0;
                                        // The temperature row uses g as its point number and " C"
                                        // as its unit. The argument order must match
                                        // MyDelegate_table_1.
                                        this.BeginInvoke(new MyDelegate_table_1(AddRow_table_1), new object[] { Number, shtTxData_Port1[0].ToString(), "Датчик температуры", date,
                                                                time, g.ToString(), valS + " C", Status, status_svaz, Status_sens, biv3,
                                                                min_lim, max_lim});
                                        Number = "";
                                    }
                                }
                            }
                        }
                        // This is posted for every slot, including zero addresses, with x = i. max1
                        // is 31 here, so the bar maximum is 30, and show_progress ends the run when
                        // x + 1 reaches 30, that is at slot 29.
                        this.BeginInvoke(new MyDelegate_pb(pr_Bar), new object[] { i });
                    }
                }
            // Posted after the last progress step, so colouring runs once every row of this run is
            // in the grid.
            this.BeginInvoke(new MyDelegate_table_color(Table_color), new object[] { 0, min_lim, max_lim });
         }

        //********************************************
        private void Press()
        {
            // Live pressure poll: one 18-word request per non-zero address, one row per pressure
            // reply, then one progress step per polled address and a final colouring call.
            int count_row = 0;
            string Status_sens = "";
            // A fresh limits reader for this run, replacing the field's instance.
            read_limits = new ModBus_ReadAO_03();
            int number_limits_reg = 16;
            short[] limits_reg = new short[number_limits_reg];
            Byte min_lim = 0;
            Byte max_lim = 0;
            // max1 counts only non-zero addresses below. With no such address it stays 0 and no
            // progress step is ever posted.
            max1 = 0;
            if (flag_type_period == 0)
            {
                // The text of f1's address box goes into the last visible column of each row.
                string biv3 = Program.f1.text_address.Text;
                // Writes this method's sensor choice back into the shared flag.
                flag_sel_device = 2;
                short[] shtTxData_Port1 = new short[100];
                // Eighteen words cover the value pair at indexes 16 and 17.
                int txLength_Port1 = 18;
                short adres1 = 0;
                int j = 0;        //увеличение на 1 для подсчета однотипных датчиков
                short[] array = new short[2];
                double min = 0;
                double max = 0;

                // Invoke blocks this thread until the UI thread has set the maximum. pr_Bar later
                // sets it again, to max1 - 1, on every step.
                this.Invoke(new System.Threading.ThreadStart(() => progressBar.Maximum = 30));
                string Number = "";
                int step = 0;        // non-zero slots polled before the current one
                // Counts the non-zero addresses among the 31 slots; each of them later posts one
                // progress step.
                for (int i = 0; i < 31; i++)
                {
                    adres1 = Program.f1.adr_massiv[i];
                    if (adres1 != 0)
                    {
                        max1++;
                    }
                }

                    for (int i = 0; i < 31; i++)
                    {
                        // Slots are taken in order 0 to 30, and zero addresses are skipped.
                        adres1 = Program.f1.adr_massiv[i];
                        string Status = "";
                        // Clearing word 0 means no row is built from stale data.
                        shtTxData_Port1[0] = 0;
                        if (adres1 != 0)
                        {
                            // One request per non-zero address, answered with the reply array.
                            shtTxData_Port1 = read_byte.command_read_byte(adres1, port_name, txLength_Port1);
                            // Limits of the same device, read right after its reading.
                            limits_reg = read_limits.command_read_AO(adres1.ToString(), number_limits_reg, Program.f1.Text_port.Text);

                            //считывание min и max порогов из ModBus
                            array[0] = limits_reg[12];
                            // Words 12 and 13 form min, words 14 and 15 max.
                            array[1] = limits_reg[13];
                            min = Convert.ToDouble(conv.arrayInt16_to_string(array));
                            array[0] = limits_reg[14];
                            array[1] = limits_reg[15];
                            max = Convert.ToDouble(conv.arrayInt16_to_string(array));

                            // Only a pressure reply, type 48 to 63, produces a row.
                            if (shtTxData_Port1[1] >= 48 && shtTxData_Port1[1] < 64)
                            {
                                //записываем номер БИВ2 в таблицу
                                if (shtTxData_Port1[0] != 0)
                                {
                                    // k advances once per device with a non-zero word 0; Number
                                    // shows it on that device's row.
                                    k++;
                                    Number = Convert.ToString(k);
                                }
                                else
                                {
                                    Number = "";
                                }
                                // A zero device number in word 0 posts no row.
                                if (shtTxData_Port1[0] != 0)
                                {
                                    // j counts the pressure rows of this run and becomes the point
                                    // cell.
                                    j = j + 1;
                                    short[] pair = new short[2];
                                    pair[0] = shtTxData_Port1[16];
                                    pair[1] = shtTxData_Port1[17];
                                    // The value pair from indexes 16 and 17 is turned into text
                                    // and parsed.
                                    double n = Convert.ToDouble(conv.arrayInt16_to_string(pair));
                                    // Rounded to three decimals: 101.23456 becomes 101235 / 1000 =
                                    // 101.235.
                                    n = Math.Round(n * 1000) / 1000;

                                    // Inclusive limits: a value equal to min sets min_lim, a value
                                    // equal to max sets max_lim.
                                    if (n <= min)
                                    {
                                        min_lim = 1;
                                    }
                                    else
                                    {
                                        min_lim = 0;
                                    }
                                    if (n >= max)
                                    {
                                        max_lim = 1;
                                    }
                                    else
                                    {
                                        max_lim = 0;
                                    }

                                    // Codes 0 and 1 mean the reading was done, 2 to 4 that it was
                                    // not. Other codes leave Status empty and Status_sens with the
                                    // previous row's text.
                                    if (shtTxData_Port1[13] == 0)       //считывание статуса замера
                                    {
                                        Status = "Замер выполнен успешно";
                                        Status_sens = "Выполнен";
                                    }
                                    else
                                    {
                                        if (shtTxData_Port1[13] == 1)
                                        {
                                            Status = "Превышение порога";
                                            Status_sens = "Выполнен";
                                        }
                                        else
                                        {
                                            if (shtTxData_Port1[13] == 2)
                                            {
                                                Status = "ПП не отвечает";
                                                Status_sens = "Не выполнен";
                                            }
                                            else
                                            {
                                                if (shtTxData_Port1[13] == 3)
                                                {
                                                    Status = "Ошибка данных";
                                                    Status_sens = "Не выполнен";
                                                }
                                                else
                                                {
                                                    if (shtTxData_Port1[13] == 4)
                                                    {
                                                        Status = "Отказ оборудования";
                                                        Status_sens = "Не выполнен";
                                                    }
                                                }
                                            }
                                        }

                                    }
                                    
                                    // Date and time of the moment the row is built.
                                    string date = System.DateTime.Now.ToString("yyyy-MM-dd");

                                    string time = System.DateTime.Now.ToLongTimeString();
                                    string valS = n.ToString();
                                    string status_svaz = "";
                                    // count_row records the link state of the last row: 1 for
                                    // skips, 2 for registered, 3 for a session held. It goes to
                                    // the colouring call as its first argument.
                                    if ((shtTxData_Port1[3] & 3) < 2)
                                    {
                                        status_svaz = "Пропусков " + shtTxData_Port1[4].ToString();
                                        count_row = 1;
                                    }
                                    else
                                    {
                                        if ((shtTxData_Port1[3] & 3) == 2)
                                        {
                                            status_svaz = "Зарегистрирован";
                                            count_row = 2;
                                        }
                                        else
                                        {
                                            if ((shtTxData_Port1[3] & 3) == 3)
                                            {
                                                status_svaz = "Сеанс состоялся";
                                                count_row = 3;
                                            }
                                        }
                                    }

                                    // The argument order and byte types must match
                                    // MyDelegate_table_1. Min and max flags go into the hidden
                                    // columns.
                                    this.BeginInvoke(new MyDelegate_table_1(AddRow_table_1), new object[] { Number, shtTxData_Port1[0].ToString(), "Датчик давления", date,
                                                time, j.ToString(), valS + " кПа", Status, status_svaz, Status_sens, biv3,
                                                min_lim, max_lim});
                                    Number = "";
                                }
                            }
                            // This is posted only for non-zero addresses, with step - 1, whatever
                            // their slots. With three devices, max1 is 3 and the maximum is 2. The
                            // posted values -1, 0 and 1 show as 0, 1 and 2, and the third ends the
                            // run. With no non-zero address nothing is posted, show_progress never
                            // runs and export stays disabled.
                            this.BeginInvoke(new MyDelegate_pb(pr_Bar), new object[] { step++ - 1 });
                        }
                    }
                }
            // Queued after all row and progress posts of the run, so colouring sees every row.
            this.BeginInvoke(new MyDelegate_table_color(Table_color), new object[] { count_row, min_lim, max_lim });
        }


        //*********************************************
        private void Shift()
        {
            // Live level poll: one 41-word request per non-zero address, three rows per level
            // reply, one progress step per polled address, then a colouring call.
            int count_row = 0;
            string Status_sens = "";
            // A fresh limits reader for this run.
            read_limits = new ModBus_ReadAO_03();
            int number_limits_reg = 16;
            short[] limits_reg = new short[number_limits_reg];
            Byte min_lim = 0;
            Byte max_lim = 0;
            // max1 counts only non-zero addresses below.
            max1 = 0;
            // Invoke blocks until the UI thread has set the maximum; this runs before the period
            // check, unlike in Press.
            this.Invoke(new System.Threading.ThreadStart(() => progressBar.Maximum = 30));
            if (flag_type_period == 0)
            {
                string biv3 = Program.f1.text_address.Text;
                // Writes the level choice back into the shared flag.
                flag_sel_device = 3;
                short[] shtTxData_Port1 = new short[100];
                // Forty-one words cover the value pairs at 17 to 22.
                int txLength_Port1 = 41;
                short adres1 = 0;
                int j = 0;        //увеличение на 1 для подсчета однотипных датчиков
                short[] array = new short[2];
                double min = 0;
                double max = 0;
                string Number = "";
                int step = 0;        // non-zero slots polled before the current one
                // Each non-zero slot counted here posts one progress step later.
                for (int i = 0; i < 31; i++)
                {
                    adres1 = Program.f1.adr_massiv[i];
                    if (adres1 != 0)
                    {
                        max1++;
                    }
                }

                // Slots 0 to 30 in order; zero addresses send nothing.
                for (int i = 0; i < 31; i++)
                {
                    adres1 = Program.f1.adr_massiv[i];
                    string Status = "";
                    // Cleared so a skipped slot cannot reuse the previous reply's device number.
                    shtTxData_Port1[0] = 0;
                    if (adres1 != 0)
                    {
                        // Sends the level request to the device in this slot.
                        shtTxData_Port1 = read_byte.command_read_byte(adres1, port_name, txLength_Port1);
                        // Limits of the same device; indexes 12 to 15 are used.
                        limits_reg = read_limits.command_read_AO(adres1.ToString(), number_limits_reg, Program.f1.Text_port.Text);

                        //считывание min и max порогов из ModBus
                        array[0] = limits_reg[12];
                        array[1] = limits_reg[13];
                        min = Convert.ToDouble(conv.arrayInt16_to_string(array));
                        array[0] = limits_reg[14];
                        array[1] = limits_reg[15];
                        max = Convert.ToDouble(conv.arrayInt16_to_string(array));

                        // Only a level reply, type 16 to 31, produces rows.
                        if (shtTxData_Port1[1] >= 16 && shtTxData_Port1[1] < 32)
                        {
                            //записываем номер БИВ2 в таблицу
                            if (shtTxData_Port1[0] != 0)
                            {
                                // One k per device, shown on the first of its three rows.
                                k++;
                                Number = Convert.ToString(k);
                            }
                            else
                            {
                                Number = "";
                            }
                            // id 17, 19 and 21 give three rows per device.
                            for (int id = start_point_shift; id <= end_point_shift; id = id + 2)
                            {
                                // A zero device number in word 0 posts no rows.
                                if (shtTxData_Port1[0] != 0)
                                {
                                    // j counts level points across the whole run, so a second
                                    // device's points are 4 to 6.
                                    j = j + 1;
                                    short[] pair = new short[2];
                                    pair[0] = shtTxData_Port1[id];
                                    pair[1] = shtTxData_Port1[id + 1];
                                    // Parsed and then rounded to three decimals below.
                                    double n = Convert.ToDouble(conv.arrayInt16_to_string(pair));
                                    n = Math.Round(n * 1000) / 1000;

                                    // Inclusive limits, the same pair for all three points of the
                                    // device.
                                    if (n <= min)
                                    {
                                        min_lim = 1;
                                    }
                                    else
                                    {
                                        min_lim = 0;
                                    }
                                    if (n >= max)
                                    {
                                        max_lim = 1;
                                    }
                                    else
                                    {
                                        max_lim = 0;
                                    }

                                    // Status text from word 13, codes 0 to 4; other codes leave it
                                    // empty.
                                    if (shtTxData_Port1[13] == 0)
                                    {
                                        Status = "Замер выполнен успешно";
                                    }
                                    else
                                    {
                                        if (shtTxData_Port1[13] == 1)
                                        {
                                            Status = "Превышение порога";
                                        }
                                        else
                                        {
                                            if (shtTxData_Port1[13] == 2)
                                            {
                                                Status = "ПП не отвечает";
                                            }
                                            else
                                            {
                                                if (shtTxData_Port1[13] == 3)
                                                {
                                                    Status = "Ошибка данных";
                                                }
                                                else
                                                {
                                                    if (shtTxData_Port1[13] == 4)
                                                    {
                                                        Status = "Отказ оборудования";
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    string status_svaz = "";
                                    // Low two bits of word 3 give the link state; 0 and 1 show the
                                    // skip count in word 4.
                                    if ((shtTxData_Port1[3] & 3) < 2)
                                    {
                                        status_svaz = "Пропусков " + shtTxData_Port1[4].ToString();
                                    }
                                    else
                                    {
                                        if ((shtTxData_Port1[3] & 3) == 2)
                                        {
                                            status_svaz = "Зарегистрирован";
                                        }
                                        else
                                        {
                                            if ((shtTxData_Port1[3] & 3) == 3)
                                            {
                                                status_svaz = "Сеанс состоялся";
                                            }
                                        }
                                    }

                                    // Timestamp at posting time.
                                    string date = System.DateTime.Now.ToString("yyyy-MM-dd");

                                    string time = System.DateTime.Now.ToLongTimeString();
                                    string valS = n.ToString();
                                    // Reset so each point's text is set fresh below.
                                    Status_sens = "";
                                    int sens_stat = 0;
                                    // Two bits per point in word 16: id 17 uses bits 0 and 1, id
                                    // 19 bits 2 and 3, id 21 bits 4 and 5. Word 16 = 6 gives 2 for
                                    // id 17 and 1 for id 19.
                                    if (id == 17)
                                    {
                                        sens_stat = shtTxData_Port1[16] & 3;
                                    }
                                    else
                                    {
                                        if (id == 19)
                                        {
                                            sens_stat = (shtTxData_Port1[16] & 12) >> 2;
                                        }
                                        else
                                        {
                                            if (id == 21)
                                            {
                                                sens_stat = (shtTxData_Port1[16] & 48) >> 4;
                                            }
                                        }


                                    }
                                    // Each of the four two-bit values has its own text.
                                    if (sens_stat == 0)
                                    {
                                        Status_sens = "Позиционер не был найден или замер не производился";
                                    }
                                    else
                                    {
                                        if (sens_stat == 1)
                                        {
                                            Status_sens = "Позиционер найден, сигнал получен";
                                        }
                                        else
                                        {
                                            if (sens_stat == 2)
                                            {
                                                Status_sens = "Нет сигнала от позиционера";
                                            }
                                            else
                                            {
                                                if (sens_stat == 3)
                                                {
                                                    Status_sens = "Сигнал сильно зашумлен";
                                                }
                                            }
                                        }
                                    }
                                    // The argument order must match MyDelegate_table_1; j is the
                                    // point number and " м" the unit.
                                    this.BeginInvoke(new MyDelegate_table_1(AddRow_table_1), new object[] { Number, shtTxData_Port1[0].ToString(), "Датчик уровня", date,
                                                time, j.ToString(), valS + " м", Status, status_svaz, Status_sens, biv3, min_lim, max_lim});
                                    Number = "";
                                }
                            }
                        }
                        // This follows the same progress rule as Press. Each non-zero slot posts
                        // step - 1, so the bar shows step, and the run ends at the last device,
                        // where step equals max1 - 1. With a single device in any slot, max1 is 1,
                        // the maximum is 0 and the first step ends the run.
                        this.BeginInvoke(new MyDelegate_pb(pr_Bar), new object[] { step++ - 1 });
                    }
                }
            }
            // Queued after all rows and progress steps of the run.
            this.BeginInvoke(new MyDelegate_table_color(Table_color), new object[] { count_row, min_lim, max_lim });
            
        }


        //*************************************
        private void Temper()
        {
            // Live temperature poll: one 84-word request per non-zero address, 32 rows per
            // temperature reply, a MAX or MIN status when an over-threshold code meets a reached
            // limit, one progress step per polled address, and a colouring call.
            int count_row = 0;
            byte min_lim = 0;
            byte max_lim = 0;
            // A local instance hides the field here, so this method reads limits through its own
            // reader.
            ModBus_ReadAO_03 read_limits = new ModBus_ReadAO_03();
            int number_limits_reg = 16;
            short[] limits_reg = new short[number_limits_reg];
            // max1 counts only non-zero addresses below.
            max1 = 0;
            // Invoke blocks until the UI thread has set the maximum; pr_Bar then resets it to max1
            // - 1 on each step.
            this.Invoke(new System.Threading.ThreadStart(() => progressBar.Maximum = 30));
            if (flag_type_period == 0)
            {
                // The text of f1's address box fills the last visible column.
                string biv3 = Program.f1.text_address.Text;
                // Writes the temperature choice back into the shared flag.
                flag_sel_device = 1;
                // Placeholder of 84 words; each request replaces it with the reply.
                short[] shtTxData_Port1 = new short[84];
                // Eighty-four words cover the pairs from 20 to 83.
                int txLength_Port1 = 84;
                short adres1 = 0;
                int j = 0;        //увеличение на 1 для подсчета однотипных датчиков
                short[] array = new short[2];
                double min = 0;
                double max = 0;
                string Number = "";
                int step = 0;        // non-zero slots polled before the current one

                // Counts the non-zero addresses that will each post a progress step.
                for (int i = 0; i < 31; i++)
                {
                    adres1 = Program.f1.adr_massiv[i];
                    if (adres1 != 0)
                    {
                        max1++;
                    }
                }
                // Slots 0 to 30 in order.
                for (int i = 0; i < 31; i++)
                {
                    adres1 = Program.f1.adr_massiv[i];
                    string Status = "";
                    shtTxData_Port1[0] = 0;
                    // f holds the measured bit of the current point; it is cleared at each point
                    // below.
                    int f = 0;
                    if (adres1 != 0)
                    {
                        // Sends the temperature request to the device in this slot.
                        shtTxData_Port1 = read_byte.command_read_byte(adres1, port_name, txLength_Port1);
                        limits_reg = read_limits.command_read_AO(adres1.ToString(), number_limits_reg, Program.f1.Text_port.Text);

                        //считывание min и max порогов из ModBus
                        array[0] = limits_reg[12];
                        array[1] = limits_reg[13];
                        min = Convert.ToDouble(conv.arrayInt16_to_string(array));
                        array[0] = limits_reg[14];
                        array[1] = limits_reg[15];
                        max = Convert.ToDouble(conv.arrayInt16_to_string(array));

                        // Only a temperature reply, type 32 to 47, produces rows.
                        if (shtTxData_Port1[1] > 31 && shtTxData_Port1[1] < 48)
                        {

                            //записываем номер БИВ2 в таблицу
                            if (shtTxData_Port1[0] != 0)
                            {
                                // One k per device, shown on its first row only.
                                k++;
                                Number = Convert.ToString(k);
                            }
                            else
                            {
                                Number = "";
                            }
                            f = shtTxData_Port1[0];
                            // id from 20 to 82 in steps of 2 gives 32 rows per device.
                            for (int id = start_point_temper; id <= end_point_temper; id = id + 2)
                            {
                                // Cleared at each point so its bit is tested from zero.
                                f = 0;
                                if (shtTxData_Port1[0] != 0)
                                {
                                    // j counts temperature points across the run: the second
                                    // device's points are 33 to 64.
                                    j = j + 1;
                                    short[] pair = new short[2];
                                    pair[0] = shtTxData_Port1[id];
                                    pair[1] = shtTxData_Port1[id + 1];
                                    // The pair at id and id + 1 is this point's value, rounded
                                    // below to three decimals.
                                    double n = Convert.ToDouble(conv.arrayInt16_to_string(pair));
                                    n = Math.Round(n * 1000) / 1000;
                                     
                                    // Inclusive limits, the same pair for all 32 points of the
                                    // device.
                                    if (n <= min)
                                    {
                                        min_lim = 1;
                                    }
                                    else
                                    {
                                        min_lim = 0;
                                    }
                                    if (n >= max)
                                    {
                                        max_lim = 1;
                                    }
                                    else
                                    {
                                        max_lim = 0;
                                    }

                                    // Status text from word 13; the two checks below may refine
                                    // code 1.
                                    if (shtTxData_Port1[13] == 0)
                                    {
                                        Status = "Замер выполнен успешно";
                                    }
                                    else
                                    {
                                        if (shtTxData_Port1[13] == 1)
                                        {
                                            Status = "Превышение порога";
                                        }
                                        else
                                        {
                                            if (shtTxData_Port1[13] == 2)
                                            {
                                                Status = "ПП не отвечает";
                                            }
                                            else
                                            {
                                                if (shtTxData_Port1[13] == 3)
                                                {
                                                    Status = "Ошибка данных";
                                                }
                                                else
                                                {
                                                    if (shtTxData_Port1[13] == 4)
                                                    {
                                                        Status = "Отказ оборудования";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // An over-threshold code with a reached limit names the side.
                                    // With min 10, max 50 and a value of 55, code 1 gives
                                    // "Превышение порога MAX".
                                    if (max_lim == 1 && shtTxData_Port1[13] == 1)
                                    {
                                        Status = "Превышение порога MAX";
                                    }
                                    // Checked after MAX, so when both flags are set, as with min
                                    // at or above max, the text ends as MIN.
                                    if (min_lim == 1 && shtTxData_Port1[13] == 1)
                                    {
                                        Status = "Превышение порога MIN";
                                    }
                                    // Writes the status code to standard output for each point.
                                    Console.WriteLine("Porog = " + shtTxData_Port1[13]);
                                    // Date and time at posting time.
                                    string date = System.DateTime.Now.ToString("yyyy-MM-dd");

                                    string time = System.DateTime.Now.ToLongTimeString();
                                    string valS = n.ToString();

                                    string status_svaz = "";
                                    // Link state from the low two bits of word 3; 0 and 1 show the
                                    // skip count from word 4.
                                    if ((shtTxData_Port1[3] & 3) < 2)
                                    {
                                        status_svaz = "Пропусков " + shtTxData_Port1[4].ToString();
                                    }
                                    else
                                    {
                                        if ((shtTxData_Port1[3] & 3) == 2)
                                        {
                                            status_svaz = "Зарегистрирован";
                                        }
                                        else
                                        {
                                            if ((shtTxData_Port1[3] & 3) == 3)
                                            {
                                                status_svaz = "Сеанс состоялся";
                                            }
                                        }
                                    }
                                    string Status_sens = "";
                                    // id 20 + 2b tests bit b of word 16 for b from 0 to 15, and id
                                    // 52 + 2b bit b of word 17. For id 30, b = 5, so the mask is
                                    // 32.
                                    if (id == 20)
                                    {
                                        f = shtTxData_Port1[16] & 1;
                                    }
                                    else
                                    {
                                        if (id == 22)
                                        {
                                            f = shtTxData_Port1[16] & 2;
                                        }
                                        else
                                        {
                                            if (id == 24)
                                            {
                                                f = shtTxData_Port1[16] & 4;
                                            }
                                            else
                                            {
                                                if (id == 26)
                                                {
                                                    f = shtTxData_Port1[16] & 8;
                                                }
                                                else
                                                {
                                                    if (id == 28)
                                                    {
                                                        f = shtTxData_Port1[16] & 16;
                                                    }
                                                    else
                                                    {
                                                        if (id == 30)
                                                        {
                                                            f = shtTxData_Port1[16] & 32;
                                                        }
                                                        else
                                                        {
                                                            if (id == 32)
                                                            {
                                                                f = shtTxData_Port1[16] & 64;
                                                            }
                                                            else
                                                            {
                                                                if (id == 34)
                                                                {
                                                                    f = shtTxData_Port1[16] & 128;
                                                                }
                                                                else
                                                                {
                                                                    if (id == 36)
                                                                    {
                                                                        f = shtTxData_Port1[16] & 256;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (id == 38)
                                                                        {
                                                                            f = shtTxData_Port1[16] & 512;
                                                                        }
                                                                        else
                                                                        {
                                                                            if (id == 40)
                                                                            {
                                                                                f = shtTxData_Port1[16] & 1024;
                                                                            }
                                                                            else
                                                                            {
                                                                                if (id == 42)
                                                                                {
                                                                                    f = shtTxData_Port1[16] & 2048;
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (id == 44)
                                                                                    {
                                                                                        f = shtTxData_Port1[16] & 4096;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (id == 46)
                                                                                        {
                                                                                            f = shtTxData_Port1[16] & 8192;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (id == 48)
                                                                                            {
                                                                                                f = shtTxData_Port1[16] & 16384;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (id == 50)
                                                                                                {
                                                                                                    // Bit 15 of word 16: a negative short promoted to
                                                                                                    // int still gives 32768 under the mask, so the point
                                                                                                    // counts as measured.
                                                                                                    f = shtTxData_Port1[16] & 32768;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (id == 52)
                                                                                                    {
                                                                                                        // From id 52 the bits come from word 17, starting at
                                                                                                        // bit 0.
                                                                                                        f = shtTxData_Port1[17] & 1;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if (id == 54)
                                                                                                        {
                                                                                                            f = shtTxData_Port1[17] & 2;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if (id == 56)
                                                                                                            {
                                                                                                                f = shtTxData_Port1[17] & 4;
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if (id == 58)
                                                                                                                {
                                                                                                                    f = shtTxData_Port1[17] & 8;
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if (id == 60)
                                                                                                                    {
                                                                                                                        f = shtTxData_Port1[17] & 16;
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if (id == 62)
                                                                                                                        {
                                                                                                                            f = shtTxData_Port1[17] & 32;
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            if (id == 64)
                                                                                                                            {
                                                                                                                                f = shtTxData_Port1[17] & 64;
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                if (id == 66)
                                                                                                                                {
                                                                                                                                    f = shtTxData_Port1[17] & 128;
                                                                                                                                }
                                                                                                                                else
                                                                                                                                {
                                                                                                                                    if (id == 68)
                                                                                                                                    {
                                                                                                                                        f = shtTxData_Port1[17] & 256;
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                    {
                                                                                                                                        if (id == 70)
                                                                                                                                        {
                                                                                                                                            f = shtTxData_Port1[17] & 512;
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                        {
                                                                                                                                            if (id == 72)
                                                                                                                                            {
                                                                                                                                                f = shtTxData_Port1[17] & 1024;
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                            {
                                                                                                                                                if (id == 74)
                                                                                                                                                {
                                                                                                                                                    f = shtTxData_Port1[17] & 2048;
                                                                                                                                                }
                                                                                                                                                else
                                                                                                                                                {
                                                                                                                                                    if (id == 76)
                                                                                                                                                    {
                                                                                                                                                        f = shtTxData_Port1[17] & 4096;
                                                                                                                                                    }
                                                                                                                                                    else
                                                                                                                                                    {
                                                                                                                                                        if (id == 78)
                                                                                                                                                        {
                                                                                                                                                            f = shtTxData_Port1[17] & 8192;
                                                                                                                                                        }
                                                                                                                                                        else
                                                                                                                                                        {
                                                                                                                                                            if (id == 80)
                                                                                                                                                            {
                                                                                                                                                                f = shtTxData_Port1[17] & 16384;
                                                                                                                                                            }
                                                                                                                                                            else
                                                                                                                                                            {
                                                                                                                                                                if (id == 82)
                                                                                                                                                                {
                                                                                                                                                                    f = shtTxData_Port1[17] & 32768;
                                                                                                                                                                }
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                    // Any non-zero f marks the point as measured.
                                    if (f == 0)
                                    {
                                        Status_sens = "температура не былы измерена";
                                    }
                                    else
                                    {
                                        Status_sens = "температура измерена успешно";
                                    }
                                    f = 0;

                                    // The argument order must match MyDelegate_table_1; j is the
                                    // point number and " C" the unit.
                                    this.BeginInvoke(new MyDelegate_table_1(AddRow_table_1), new object[] { Number, shtTxData_Port1[0].ToString(), "Датчик температуры", date,
                                                time, j.ToString(), valS + " C", Status, status_svaz, Status_sens, biv3,
                                                min_lim, max_lim});
                                    Number = "";
                                }
                            }
                        } 
                        // This follows the same progress rule as Press and Shift. One step is
                        // posted per non-zero address, with x = step - 1, after all 32 rows of
                        // that address have been posted.
                        this.BeginInvoke(new MyDelegate_pb(pr_Bar), new object[] { step++ - 1 });
                    }
                }
                // Posted inside the live branch after the loop, so it is queued behind every row
                // and progress step of the run.
                this.BeginInvoke(new MyDelegate_table_color(Table_color), new object[] { count_row, min_lim, max_lim });
            }
        }
        //************************************************
        public delegate void MyDelegate_table_1(string number, string adres, string type_sens, string date, string time,
           string point, string data, string status, string sv, string stat_zamer, string biv3, byte min_lim, byte max_lim);
        
        /// <summary>
        /// Adds one grid row from 13 values in column order: number, address, sensor type, date,
        /// time, point, value, status, link, measurement status and the BIV3 address, then min_lim
        /// and max_lim into the hidden Min and Max columns, which Table_color reads as cells 11 and
        /// 12.
        /// </summary>
        private void AddRow_table_1(string number, string adres, string type_sens, string date, string time, string point, string data,
            string status, string sv, string stat_zamer, string biv3, byte min_lim, byte max_lim)
        {
            dataGrid_reports.Rows.Add(new object[] { number, adres, type_sens, date, time, point, data, status, sv, stat_zamer,  biv3, min_lim, max_lim});
        }
        //*****************************************************
        public delegate void MyDelegate_table_1_remove(int num);
        /// <summary>
        /// The queued counterpart of Remove_table, reached through MyDelegate_table_1_remove from
        /// but_reports_Click.
        /// </summary>
        private void Remove_table_1(int num)
        {
            dataGrid_reports.Rows.RemoveAt(num);
        }
        //********************************************
        public delegate void MyDelegate_table_color(int k, byte min_lim, byte max_lim);
        /// <summary>
        /// Colours every row but the last from its own cells. An over-threshold text in status cell
        /// 7 makes the row light green, turned yellow when hidden cell 11 or 12 holds 1. A link
        /// text in cell 8 that starts with "Пропусков" makes it red with wheat text. The red test
        /// comes last, so a row with skips is red even when it is over a threshold.
        /// </summary>
        private void Table_color( int st, byte min_lim, byte max_lim)
        {
            for (int i = 0; i < dataGrid_reports.Rows.Count - 1; i++)
            {
                    // Three texts count: the plain one from status code 1, and the MAX and MIN
                    // forms written by Temper.
                    if (dataGrid_reports.Rows[i].Cells[7].Value.ToString() == "Превышение порога" ||
                        dataGrid_reports.Rows[i].Cells[7].Value.ToString() == "Превышение порога MAX" ||
                        dataGrid_reports.Rows[i].Cells[7].Value.ToString() == "Превышение порога MIN") //значит превышен порог 
                    {
                        dataGrid_reports.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGrid_reports.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                        // Convert.ToByte reads the boxed byte stored by AddRow_table_1. A row with
                        // code 1, min 10, max 50 and value 55 has 1 in cell 12 and ends up yellow.
                        if (System.Convert.ToByte(dataGrid_reports.Rows[i].Cells[11].Value) == 1 ||
                            System.Convert.ToByte(dataGrid_reports.Rows[i].Cells[12].Value) == 1)
                        {
                            dataGrid_reports.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
                            dataGrid_reports.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                        }
                    }
                    // Link bits 0 or 1 produce the skip-count text, so those rows go red whatever
                    // their status.
                    if (dataGrid_reports.Rows[i].Cells[8].Value.ToString().StartsWith("Пропусков"))         //значит пропуски
                    {
                        dataGrid_reports.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                        dataGrid_reports.Rows[i].DefaultCellStyle.ForeColor = Color.Wheat;
                    }
            }
        }
            //************************************************
            private bool show_progress(int x)
        {

            // show_progress runs on the UI thread, because its only caller pr_Bar is reached through
            // BeginInvoke, so the Invoke below executes inline. The bar shows x + 1. The run
            // counts as finished when that value equals max1 - 1; the label and bar are then
            // hidden, k and max1 are reset and export is enabled.
            progressBar.Visible = true;
            lab_search.Visible = true;
            bool flag = false;
            try
            {
                this.Invoke(new System.Threading.ThreadStart(() =>
                {
                    try
                    {
                        // A value outside 0 to Maximum throws and the empty catch keeps the
                        // earlier value. In All, slot 30 comes after the run has ended at slot 29:
                        // max1 is 1 again, the maximum becomes 0, setting 31 throws, and since the
                        // value 0 equals max1 - 1 the end block runs a second time.
                        progressBar.Value = x + 1;
                    }
                    catch
                    { }
                    // Each step holds the UI thread for 100 ms, so the 31 steps of All add about
                    // three seconds in which the form does not respond.
                    Thread.Sleep(100);
                    if (progressBar.Value == max1 - 1)
                    {
                        x = 0;
                        lab_search.Visible = false;
                        but_reports.Enabled = false;
                        // k restarts at 0, so the next run numbers devices from 1 again. max1 = 1
                        // makes the next maximum 0 until a poll method recounts it.
                        k = 0;
                        max1 = 1;
                        progressBar.Value = 0;
                        progressBar.Visible = false;
                        // Export becomes available once a live run has ended, whatever rows it
                        // produced.
                        Export_rep.Enabled = true;
                    }
                }));
            }
            catch
            {

            }
            return flag;
        }

        //********************************************************

        public delegate void MyDelegate_pb(int x);
        //********************************************************
        private void pr_Bar(int x)
        {
            // The maximum is max1 - 1 because show_progress shows x + 1 and ends the run when the
            // value equals max1 - 1. With max1 = 31 in All, the maximum is 30 and the run ends on
            // the call with x = 29.
            progressBar.Maximum = max1 - 1;
            show_progress(x);
           
        }

        private void StartDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MonthCalendar date1 = new MonthCalendar();
            date1.Show();
            date1.Visible = true;
            date1.BringToFront();
        }

        //****************************************
        private void StartDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Choosing the start item disables the report button; the next picker change in stop
            // mode enables it again, as do the sensor and current-measurements menus.
            but_reports.Enabled = false;
            LabStartDate.Visible = true;
            StartDateTime.Visible = true;
            // Switches but_reports_Click to the archive path.
            flag_type_period = 1;
            // Start mode: picker changes now go to cur_date_start.
            flag_start = 1;
            flag_stop = 0;
            // The picker appears in the menu area so the start value can be chosen.
            dateTimePicker1.Visible = true;
            ct_push += 1;
        }
        //****************************************
        private void StopDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Arms the one-time enabling of the report button by the next stop-mode change.
            period_stop = 1;
            LabEndDate.Visible = true;
            EndDateTime.Visible = true;
            flag_type_period = 1;
            // Stop mode: picker changes now go to cur_date_stop.
            flag_stop = 1;
            flag_start = 0;
            dateTimePicker1.Visible = true;
            ct_push += 1;
        }
        //***************************************
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            // Only a real change of Value raises this event. If the picker already shows the
            // wanted time, nothing is stored until the value moves; a right click sets it to now
            // through MouseDown and so raises it.
            if (flag_start == 1 && flag_stop == 0)
            {
                LabStartDate.Visible = true;
                StartDateTime.Visible = true;
                // The status strip shows day.month.year, while cur_date_start gets the sortable
                // form the queries compare.
                StartDateTime.Text = dateTimePicker1.Value.ToString("dd.MM.yyyy   Время: HH.mm.ss");
                cur_date_start = dateTimePicker1.Value.ToString("yyyy-MM-dd HH:mm:ss"); 
            }
            if (flag_start == 0 && flag_stop == 1)
            {
                LabEndDate.Visible = true;
                EndDateTime.Visible = true;
                EndDateTime.Text = dateTimePicker1.Value.ToString("dd.MM.yyyy   Время: HH.mm.ss");
                cur_date_stop = dateTimePicker1.Value.ToString("yyyy-MM-dd HH:mm:ss");
                // period_stop makes only the first stop-mode change after the stop item enable the
                // button.
                if (period_stop == 1)
                {
                    but_reports.Enabled = true;
                    period_stop = 0;
                }
            }
        }
        //**************************************************
        private void dateTimePicker1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Stores the picker's current value like ValueChanged does, but never enables the
            // report button.
            if (flag_start == 1 && flag_stop == 0)
            {
                LabStartDate.Visible = true;
                StartDateTime.Visible = true;
                // A key press stores the same date and time form as a value change.
                cur_date_start = dateTimePicker1.Value.ToString("yyyy-MM-dd HH:mm:ss");
                StartDateTime.Text = dateTimePicker1.Value.ToString("dd.MM.yyyy   Время: HH.mm.ss");
            }
            if (flag_start == 0 && flag_stop == 1)
            {
                LabEndDate.Visible = true;
                EndDateTime.Visible = true;
                cur_date_stop = dateTimePicker1.Value.ToString("yyyy-MM-dd HH:mm:ss");
                EndDateTime.Text = dateTimePicker1.Value.ToString("dd.MM.yyyy   Время: HH.mm.ss");
            }
            // After two item clicks, a key press sets the click count back to 0.
            if (ct_push == 2)
            {
                ct_push = 0;
            }
        }
        //*************************************************
        private void SelectComboBox_Click(object sender, EventArgs e)
        {
            // Click and TextChanged apply the same mapping from index to flag_sel_device and
            // label, and both enable the report button. An index of -1 matches no branch and
            // changes nothing.
            if (SelectComboBox.SelectedIndex == 0)
            {
                flag_sel_device = 0;
                but_reports.Enabled = true;
                Sensor_type_lab.Text = "Все";
            }
            if (SelectComboBox.SelectedIndex == 1)
            {
                flag_sel_device = 1;
                but_reports.Enabled = true;
                Sensor_type_lab.Text = "Датчик температуры";
            }
            if (SelectComboBox.SelectedIndex == 2)
            {
                flag_sel_device = 2;
                but_reports.Enabled = true;
                Sensor_type_lab.Text = "Датчик давления";
            }
            if (SelectComboBox.SelectedIndex == 3)
            {
                flag_sel_device = 3;
                but_reports.Enabled = true;
                Sensor_type_lab.Text = "Датчик уровня";
            }
        }
        /// <summary>
        /// Marks the table view. The radio buttons have AutoCheck off, so both are set explicitly.
        /// </summary>
        private void TablToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radioButton_Tabl.Checked = true;
            radioButton_Graph.Checked = false;
        }
        //*************************************************
        private void GraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saves this form's position in x_loc and y_loc, hides this form and opens a new
            // Graph; each click creates another Graph instance.
            radioButton_Graph.Checked = true;
            radioButton_Tabl.Checked = false;
            x_loc = Location.X;
            y_loc = Location.Y;
            this.Hide();
            newForm_Graph = new Graph();
            newForm_Graph.Show();
        }
        //*************************************
        private void Select_device_Click(object sender, EventArgs e)
        {
            // Sets only flag_sel_device from the current index; the button and the label stay as
            // they are.
            if (SelectComboBox.SelectedIndex == 0)
            {
                flag_sel_device = 0;
            }
            if (SelectComboBox.SelectedIndex == 1)
            {
                flag_sel_device = 1;
            }
            if (SelectComboBox.SelectedIndex == 2)
            {
                flag_sel_device = 2;
            }
            if (SelectComboBox.SelectedIndex == 3)
            {
                flag_sel_device = 3;
            }
        }
        //****************************************
        private void SelectComboBox_TextChanged(object sender, EventArgs e)
        {
            // Selecting an entry changes the text, so choosing from the list runs this mapping as
            // well.
            if (SelectComboBox.SelectedIndex == 0)
            {
                flag_sel_device = 0;
                but_reports.Enabled = true;
                Sensor_type_lab.Text = "Все";
            }
            if (SelectComboBox.SelectedIndex == 1)
            {
                flag_sel_device = 1;
                but_reports.Enabled = true;
                Sensor_type_lab.Text = "Датчик температуры";
            }
            if (SelectComboBox.SelectedIndex == 2)
            {
                flag_sel_device = 2;
                but_reports.Enabled = true;
                Sensor_type_lab.Text = "Датчик давления";
            }
            if (SelectComboBox.SelectedIndex == 3)
            {
                flag_sel_device = 3;
                but_reports.Enabled = true;
                Sensor_type_lab.Text = "Датчик уровня";
            }
        }
        //*******************************************
        private void menu_exit_Click(object sender, EventArgs e)
        {
            // Same steps as but_exit_Click without its empty catch, so a failure here reaches the
            // caller. Close again raises FormClosed, which repeats prep, timer and Show.
            Program.f1.prep = 0;
            Program.f1.timer_mobus.Start();
            Program.f1.timer_mobus.Enabled = true;
            Program.f1.ID_select.Text = "ModBus ID";
            Program.f1.ID_select.EndUpdate();
            Program.f1.Show();
            this.Close();
        }
        //***********************************
        private void Export_Excel_module()//метод для экспорта в excel
        {
            // Writes the grid into a new workbook through Excel automation: the title area is
            // B2:L2, the headers are in row 4, and the data starts in row 5 in columns B to L.
            // excelToolStripMenuItem_Click disables the buttons and the menu first and enables
            // them again when this method returns, whatever the outcome.
            saveFileDialog1.DefaultExt = ".xlsx";
            // AddExtension appends .xlsx when the chosen name has none.
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.Filter = "Excel files(*.xlsx)|*.xlsx";
            saveFileDialog1.Title = "Export to Excel";
           
            // The Excel.Application key under HKEY_CLASSES_ROOT is tested before any COM call.
            // When it is absent, the method returns after the message, and the caller re-enables
            // the controls.
            using (Microsoft.Win32.RegistryKey hkRoot = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("Excel.Application"))
            {
                if (hkRoot == null)
                {
                    MessageBox.Show("Microsof Excel not installed");
                    return;
                }
            }
            // Starts as null so the finally block can tell whether Excel was started.
            Microsoft.Office.Interop.Excel.Application m_app = null;
            try
            {
                // The application object is created from a fixed class id and cast to the interop
                // Application type. A failure here goes to the outer catch.
                m_app = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                // A new workbook; its active sheet receives the grid.
                Microsoft.Office.Interop.Excel.Workbook m_Book = m_app.Workbooks.Add(Type.Missing);
                Worksheet m_sheet = (Worksheet)m_app.ActiveSheet;

                // j = 4 is the header row. Grid row i goes to sheet row i + 1 + j, so the first
                // data row is 5.
                int j = 4;
                m_sheet.Cells[4, "B"] = "Номер";
                m_sheet.Cells[4, "C"] = "Адрес БИВ2";
                m_sheet.Cells[4, "D"] = "Тип датчика";
                m_sheet.Cells[4, "E"] = "Дата";
                m_sheet.Cells[4, "F"] = "Время";
                m_sheet.Cells[4, "G"] = "Точка измерения";
                m_sheet.Cells[4, "H"] = "Данные";
                m_sheet.Cells[4, "I"] = "Статус";
                m_sheet.Cells[4, "J"] = "Сеанс связи";
                m_sheet.Cells[4, "K"] = "Статус замера";
                m_sheet.Cells[4, "L"] = "Адрес БИВ3";

                // B2:L2 is merged, bold and centred with wrapping, above the headers.
                Range rng = m_sheet.Range["B2 : L2"];                             //шапка таблицы
                rng.Merge(Type.Missing);
                rng.Font.Bold = true;
                rng.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlCenter;
                rng.Columns.WrapText = true;

                // Header row B4:L4 gets medium borders and bold centred text.
                Range rng1 = m_sheet.Range["B4 : L4"];
                rng1.Borders.LineStyle = XlLineStyle.xlContinuous;
                rng1.Borders.Weight = XlBorderWeight.xlMedium;
                rng1.Font.Bold = true;
                rng1.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlCenter;
                rng1.Columns.AutoFit();
                // Sets columns B to L to width 20, after AutoFit.
                rng1.EntireColumn.ColumnWidth = 20;

                // i1 ends as the number of rows written plus one: with three rows exported it is
                // 4, so j + i1 - 1 = 7 is the last data row.
                int i1 = 1;
                // The maximum is Count, and i1 reaches at most Count, so every value set below is
                // in range.
                progressBar.Maximum = dataGrid_reports.Rows.Count;
                progressBar.Show();
                // Grid cells 0 to 10 go to sheet columns B to L. The hidden Min and Max cells are
                // not exported.
                for (int i = 0; i < dataGrid_reports.Rows.Count - 1; i++)
                {
                    i1 = i1 + 1;
                    m_sheet.Cells[i + 1 + j, 2] = dataGrid_reports.Rows[i].Cells[0].Value.ToString();
                    m_sheet.Cells[i + 1 + j, 3] = dataGrid_reports.Rows[i].Cells[1].Value.ToString();
                    m_sheet.Cells[i + 1 + j, 4] = dataGrid_reports.Rows[i].Cells[2].Value.ToString();
                    m_sheet.Cells[i + 1 + j, 5] = dataGrid_reports.Rows[i].Cells[3].Value.ToString();
                    m_sheet.Cells[i + 1 + j, 6] = dataGrid_reports.Rows[i].Cells[4].Value.ToString();
                    m_sheet.Cells[i + 1 + j, 7] = dataGrid_reports.Rows[i].Cells[5].Value.ToString();
                    m_sheet.Cells[i + 1 + j, 8] = dataGrid_reports.Rows[i].Cells[6].Value.ToString();
                    m_sheet.Cells[i + 1 + j, 9] = dataGrid_reports.Rows[i].Cells[7].Value.ToString();
                    m_sheet.Cells[i + 1 + j, 10] = dataGrid_reports.Rows[i].Cells[8].Value.ToString();
                    m_sheet.Cells[i + 1 + j, 11] = dataGrid_reports.Rows[i].Cells[9].Value.ToString();
                    m_sheet.Cells[i + 1 + j, 12] = dataGrid_reports.Rows[i].Cells[10].Value.ToString();

                    // Row colours set by Table_color are copied as fills; rows with the default
                    // back colour get none.
                    if (dataGrid_reports.Rows[i].DefaultCellStyle.BackColor == Color.Yellow)
                    {
                        m_sheet.Range[m_sheet.Cells[i + 1 + j, 2], m_sheet.Cells[i + 1 + j, 12]].Interior.Color = Microsoft.Office.Interop.Excel.XlRgbColor.rgbYellow;
                    }
                    if (dataGrid_reports.Rows[i].DefaultCellStyle.BackColor == Color.LightGreen)
                    {
                        m_sheet.Range[m_sheet.Cells[i + 1 + j, 2], m_sheet.Cells[i + 1 + j, 12]].Interior.Color = Microsoft.Office.Interop.Excel.XlRgbColor.rgbLightGreen;
                    }
                    if (dataGrid_reports.Rows[i].DefaultCellStyle.BackColor == Color.Red)
                    {
                        m_sheet.Range[m_sheet.Cells[i + 1 + j, 2], m_sheet.Cells[i + 1 + j, 12]].Interior.Color = Microsoft.Office.Interop.Excel.XlRgbColor.rgbRed;
                    }
                    // Updated on the UI thread inside the loop, since this method runs from a menu
                    // click.
                    progressBar.Value = i1;

                }
                progressBar.Value = 0;
                progressBar.Visible = false;
                // Centres every column of the sheet after the data is written.
                m_sheet.Columns.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlCenter;

               // Thin borders on the data block from row 5 to the last data row, columns B to L.
               Microsoft.Office.Interop.Excel.Range m_rang1 = m_sheet.Range[m_sheet.Cells[5, 2], m_sheet.Cells[j +  i1 -1, 12]];
                m_rang1.Borders.Weight = XlBorderWeight.xlThin;


                // The outline from the header row to the last data row gets medium edges on all
                // four sides.
                Microsoft.Office.Interop.Excel.Range m_rang = m_sheet.Range[m_sheet.Cells[4, 2], m_sheet.Cells[j + i1-1, 12]];
                
                XlBordersIndex border1 = XlBordersIndex.xlEdgeLeft;
                XlBordersIndex border2 = XlBordersIndex.xlEdgeRight;
                XlBordersIndex border3 = XlBordersIndex.xlEdgeBottom;
                XlBordersIndex border4 = XlBordersIndex.xlEdgeTop;

                m_rang.Borders[border1].Weight = XlBorderWeight.xlMedium;
                m_rang.Borders[border2].Weight = XlBorderWeight.xlMedium;
                m_rang.Borders[border3].Weight = XlBorderWeight.xlMedium;
                m_rang.Borders[border4].Weight = XlBorderWeight.xlMedium;

                // The sheet is built before the file name is chosen. Cancel re-enables the
                // controls and returns, and the finally block still quits Excel.
                if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
                {
                    but_reports.Enabled = true;
                    but_exit.Enabled = true;
                    menu.Enabled = true;
                    return;
                }
                // The full path chosen in the dialog, with .xlsx added when missing.
                string exceldef = saveFileDialog1.FileName;

                try
                {
                    // Only COMException from saving and closing is shown here. Any other error in
                    // this method is shown by the outer catch.
                    m_Book.SaveAs(exceldef, Type.Missing, Type.Missing,
                            Type.Missing, Type.Missing, Type.Missing,
                            XlSaveAsAccessMode.xlNoChange,
                            Type.Missing, Type.Missing, Type.Missing,
                            Type.Missing, Type.Missing);
                    m_Book.Close(Type.Missing, Type.Missing, Type.Missing);
                    // The controls are re-enabled here and again by the caller after return.
                    MessageBox.Show("Файл сохранен");
                    but_reports.Enabled = true;
                    but_exit.Enabled = true;
                    menu.Enabled = true;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    MessageBox.Show("Error: " + ex.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }
            finally
            {
                // Saved, cancelled or failed, the hidden Excel is quit without a prompt and released.
                if (m_app != null)
                {
                    m_app.DisplayAlerts = false;
                    m_app.Quit();
                    Marshal.ReleaseComObject(m_app);
                }
            }
    }
 

        //******************************
        private void ExportTxt_module()//метод для экспорта в txt
        {
            // The same dialog object is reused for both exports, so each sets its own extension,
            // filter and title first.
            saveFileDialog1.DefaultExt = ".txt";
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.Filter = "Txt files(*.txt)|*.txt";
            saveFileDialog1.Title = "Export to Txt File";
            // Cancel leaves before any file is opened.
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            string txt_file = saveFileDialog1.FileName;
            // The file is written in code page 1251, a single-byte Cyrillic code page, so the
            // Russian texts are stored one byte per letter.
            try
            {

                // The second argument false makes the writer replace an existing file, as the save
                // dialog's overwrite prompt says.
                System.IO.StreamWriter sw1 = new System.IO.StreamWriter(txt_file, false, System.Text.Encoding.GetEncoding(1251));

                // One line per grid row, rebuilt in s for each row.
                string s = "";
                // Stops before the last row, as Table_color and the Excel export do.
                for (int i = 0; i < dataGrid_reports.Rows.Count - 1; i++)
                {
                    string Number = dataGrid_reports.Rows[i].Cells[0].Value.ToString();
                    string Address = dataGrid_reports.Rows[i].Cells[1].Value.ToString();
                    string Type = dataGrid_reports.Rows[i].Cells[2].Value.ToString();
                    string Data = dataGrid_reports.Rows[i].Cells[3].Value.ToString();
                    string Time = dataGrid_reports.Rows[i].Cells[4].Value.ToString();
                    string Point = dataGrid_reports.Rows[i].Cells[5].Value.ToString();
                    string Val = dataGrid_reports.Rows[i].Cells[6].Value.ToString();
                    string Status = dataGrid_reports.Rows[i].Cells[7].Value.ToString();
                    string Sv = dataGrid_reports.Rows[i].Cells[8].Value.ToString();
                    string Stat_zamer = dataGrid_reports.Rows[i].Cells[9].Value.ToString();
                    string biv3 = dataGrid_reports.Rows[i].Cells[10].Value.ToString();

                    // Fields are joined with ";" in grid order without quoting, and Min and Max
                    // are left out.
                    s = Number + ";" + Address + ";" + Type + ";" + Data + ";" + Time + ";" + Point +
                        ";" + Val + ";" + Status + ";" + Sv + ";" + Stat_zamer + ";" + biv3;
              
                    sw1.WriteLine(s);
                }
                // Closing flushes the buffered lines to the file.
                sw1.Close();
                // Shown only when every row was written and the file closed without an exception.
                MessageBox.Show("Файл сохранен");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }

        }

        //*******************************************
        private void excelToolStripMenuItem_Click(object sender, EventArgs e)
        {
               // Buttons and menu are disabled while Excel runs, so no report or exit can start
               // during the export.
               but_reports.Enabled = false;
            but_exit.Enabled = false;
            menu.Enabled = false;
            Export_Excel_module();
            but_reports.Enabled = true;
            but_exit.Enabled = true;
            menu.Enabled = true;
        }
        //*******************************************
        private void текстToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The text export disables nothing while it writes.
            ExportTxt_module();
        }
        //******************************
        private void CurrentMessToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Returns to live mode: clears and hides the period display, hides the picker, resets
            // the click count and enables the report button.
            StartDateTime.Text = "";
            StartDateTime.Visible = false;
            LabStartDate.Visible = false;
            EndDateTime.Text = "";
            EndDateTime.Visible = false;
            LabEndDate.Visible = false;
            ct_push = 0;
            dateTimePicker1.Visible = false;            
            but_reports.Enabled = true;
            flag_type_period = 0;
            Period_lab.Text = "Текущие измерения";
        }
        //************************************
        private void ArhivMessToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Archive mode with the button disabled until a stop-mode picker change or a sensor
            // menu choice enables it.
            but_reports.Enabled = false;
            flag_type_period = 1;
            Period_lab.Text = "Интервал времени";
        }
        //*****************************************
        private void Reports_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Opens the help file by relative name, the same call as the help menu item.
            Help.ShowHelp(this, "BIV3.chm");
        }
        //*****************************************
        private void dateTimePicker1_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button resets the value to now; the change then raises ValueChanged
            // and stores it for the current mode.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                dateTimePicker1.Value = System.DateTime.Now;
            }
        }
        private void SpravkaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same help file as the title-bar help button.
            Help.ShowHelp(this, "BIV3.chm");
        }
        
        private void ProgBivToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // f1's type_screen is set to 2 before a new info window is shown without blocking this
            // form.
            Programm_info info = new Programm_info();
            Program.f1.type_screen = 2;
            info.Show();
        }
    }
}
