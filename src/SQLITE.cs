/*
 * Keeps a local SQLite database file on drive C for the BIV3 readings. create_base makes the file
 * and its tables, and write_massiv turns an array of 16-bit values into one row of one of five
 * tables. The other methods read the address table into the main form, add address rows, test for
 * stored rows, and empty or drop a named table. Each method that reads or writes the file opens
 * its own connection from the same fixed path instead of holding one between calls. The methods
 * share the m_sqlCmd field and the form reached through Program.f1, and create_base must run
 * before any insert or select, since those expect the tables to exist.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;


namespace BIV
{
    class SQLITE
    {
        /// <summary>
        /// Only create_base assigns and closes this connection; it gets no connection string, and
        /// the table work goes through a separate connection to the database file.
        /// </summary>
        public SQLiteConnection dbConn;
        /// <summary>
        /// Replaced by a new command at the start of write_massiv, create_base, read_adr,
        /// basa_write_address, basa_delete and delete_data, so it only holds the command of the
        /// latest such call; test_count uses a local command instead.
        /// </summary>
        public SQLiteCommand m_sqlCmd;

        public string dbFileName = "BIV3"; // Имя БД 
        public string modbus_adr = ""; // имя таблицы по адресу Modbus 
        public string Type_sens = ""; // имя типа датчика
        public string current_date = "", current_time = ""; // время и дата
        public string Data = ""; // запись/чтение
        public string Status = ""; // Статус записи

        public int number = 0; // Номер считываемого/записываемого регистра




        /* Записываем массив в базу */
        public void write_massiv(int table_kind, short[] arr, string date, string time, string id)
        {

            // Each call opens its own connection to the file at the root of drive C. table_kind 1
            // to 5 picks the target table, and arr must be long enough for that table: at least 44
            // elements for 1, 21 for 2, 18 for 3, 84 for 4 and 42 for 5. A shorter array throws
            // IndexOutOfRangeException, which the SQLiteException handler below does not catch.
            convertacion conv = new convertacion();
            // A fresh command per call means parameters added by an earlier call are not carried
            // over into this insert.
            m_sqlCmd = new SQLiteCommand();
            // The doubled backslashes in this literal give the text C:\\BIV3_sqlite.db; every
            // method repeats the same literal, so they must all change together if the file moves.
            string dbfilename = "C:\\\\BIV3_sqlite.db";
            SQLiteConnection dbConn2 = new SQLiteConnection(String.Format("Data Source={0}; Version=3;", dbfilename));
            dbConn2.Open();            
            m_sqlCmd.Connection = dbConn2;

            try
            {
                // The table_kind tests are separate ifs, but the values exclude each other, so at
                // most one branch runs; any value other than 1 to 5 only opens and closes the
                // connection.
                if (table_kind == 1)
                {
                    // D2 pads each part to at least two digits: arr[6]=9, arr[7]=5, arr[8]=30
                    // gives "09:05:30"; 123 stays "123" and -5 becomes "-05".
                    string versia_po = arr[6].ToString("D2") + ":" + arr[7].ToString("D2") + ":" + arr[8].ToString("D2");
                    string plan_sens = arr[9].ToString("D2") + ":" + arr[10].ToString("D2") + ":" + arr[11].ToString("D2");

                    // Values are matched to columns by position: number gets @id, versia_po to
                    // status get arr[0] to arr[5], cur_time gets the versia_po text from
                    // arr[6..8], cur_date gets the plan_sens text from arr[9..11], and adr_sens_1
                    // to adr_sens_32 get arr[12] to arr[43]. The date and time arguments are not
                    // used in this branch, so the unique pair check compares the texts built from
                    // arr[6..11].
                    m_sqlCmd.CommandText = "INSERT INTO BIV_3_table_1 ('number','versia_po','number_sens','plan_sens','number_restart','number_error','status','cur_time','cur_date', 'adr_sens_1','adr_sens_2','adr_sens_3','adr_sens_4','adr_sens_5','adr_sens_6','adr_sens_7','adr_sens_8', 'adr_sens_9','adr_sens_10','adr_sens_11','adr_sens_12','adr_sens_13','adr_sens_14','adr_sens_15','adr_sens_16', 'adr_sens_17','adr_sens_18','adr_sens_19','adr_sens_20','adr_sens_21','adr_sens_22','adr_sens_23','adr_sens_24', 'adr_sens_25','adr_sens_26','adr_sens_27','adr_sens_28','adr_sens_29','adr_sens_30','adr_sens_31','adr_sens_32' ) values (@id, '"
                    + arr[0].ToString() + "','" + arr[1].ToString() + "', '" + arr[2].ToString() + "','" 
                    + arr[3].ToString() + "','" + arr[4].ToString() + "','" + arr[5].ToString() + "' ,'" + versia_po + "','" 
                    + plan_sens + "', '" + arr[12].ToString() + "','" + arr[13].ToString() + "','" + arr[14].ToString() + "','" 
                    + arr[15].ToString() + "','" + arr[16].ToString() + "','" + arr[17].ToString() + "','" + arr[18].ToString() + "','" 
                     + arr[19].ToString() + "','" + arr[20].ToString() + "','" + arr[21].ToString() + "','" + arr[22].ToString() + "','" 
                      + arr[23].ToString() + "','" + arr[24].ToString() + "','" + arr[25].ToString() + "','" + arr[26].ToString() + "','" 
                       + arr[27].ToString() + "','" + arr[28].ToString() + "','" + arr[29].ToString() + "','" + arr[30].ToString() + "','" 
                        + arr[31].ToString() + "','" + arr[32].ToString() + "','" + arr[33].ToString() + "','" + arr[34].ToString() + "','" 
                         + arr[35].ToString() + "','" + arr[36].ToString() + "','" + arr[37].ToString() + "','" + arr[38].ToString() + "','" 
                          + arr[39].ToString() + "','" + arr[40].ToString() + "','" + arr[41].ToString() + "','" + arr[42].ToString() + "','" 
                           + arr[43].ToString() + "')";
                    // A null id is stored as an empty string rather than NULL.
                    m_sqlCmd.Parameters.AddWithValue("@id", id ?? "");

                    // BIV_3_table_1 has a unique index on cur_date and cur_time, so a row whose
                    // date and time are already stored fails here and is discarded without a
                    // message. Any other error reaches the handler below.
                    try
                    {
                        m_sqlCmd.ExecuteNonQuery();
                    }
                    catch (SQLiteException ex) when (ex.ResultCode == SQLiteErrorCode.Constraint)
                    {
                    }                   
                }

                /* РЕГИСТРАТОР КЛИМАТА */
                if (table_kind == 2)
                {
                    // Only arr[0], arr[4], arr[5], arr[13] to arr[16], arr[18] and arr[20] are
                    // stored; elements 1 to 3, 6 to 12, 17 and 19 are skipped. There is no
                    // constraint handler here, so any failed insert reaches the outer handler and
                    // shows a message box.
                    m_sqlCmd.CommandText = "INSERT INTO BIV_3_table_2('number','command_reg','command_prev','plan_sens','cur_time','cur_date','number_no_connect','interval','div_mess','control_amp','min_border','max_border')" 
                        + "values(@id,'" + arr[0].ToString() + "','" + arr[4].ToString() + "', '" + arr[5].ToString() 
                        + "',@cur_time,@cur_date,'" + arr[13].ToString() + "','" + arr[14].ToString() + "','" 
                        + arr[15].ToString() + "','" + arr[16].ToString() + "','" + arr[18].ToString() + "','" 
                        + arr[20].ToString() + "')"; 
                    m_sqlCmd.Parameters.AddWithValue("@id", id ?? "");
                    // Unlike table 1, this table takes its cur_time and cur_date from the time and
                    // date arguments.
                    m_sqlCmd.Parameters.AddWithValue("@cur_time", time ?? "");
                    m_sqlCmd.Parameters.AddWithValue("@cur_date", date ?? "");
                    m_sqlCmd.ExecuteNonQuery();
                }

                // The pressure row stores @id, arr[0] to arr[6] as address_BIV2 through ed_mess,
                // two time texts, arr[13] as status, the literal " 0 " with its spaces in both
                // reserve columns, the pressure value and the date and time arguments; arr[14] and
                // arr[15] are skipped.
                if (table_kind == 3)
                {
                    short[] pair = new short[2];
                    pair[0] = arr[16];
                    pair[1] = arr[17];
                    double value = Convert.ToDouble(conv.arrayInt16_to_string(pair));
                    // Keeps three decimals: 12.34567 becomes 12345.67, rounds to 12346 and divides
                    // back to 12.346. Math.Round rounds exact halves to even, so 0.0025 gives
                    // 0.002.
                    value = Math.Round(value * 1000) / 1000;
                    // ToString also follows the current culture, so the stored text may use a
                    // comma as the decimal separator.
                    string value_press = value.ToString();
                    // mess_time_prev comes from arr[7..9] and mess_time_next from arr[10..12],
                    // padded the same way as the table 1 times.
                    string mess_time_prev = arr[7].ToString("D2") + ":" + arr[8].ToString("D2") + ":" + arr[9].ToString("D2");
                    string mess_time_next = arr[10].ToString("D2") + ":" + arr[11].ToString("D2") + ":" + arr[12].ToString("D2");

                    /* Таблица Давления */
                    m_sqlCmd.CommandText = "INSERT INTO BIV_2_table_3_PRESS('number','address_BIV2','type_pp','versia_po','status_svazi','number_no_connect','status_pp','ed_mess','mess_time_prev','mess_time_next','status','rezerv_1','rezerv_2','value_press','c_date','c_time')" 
                        + "values(@id,'" + arr[0].ToString() + "','" + arr[1].ToString() + "', '" + arr[2].ToString() + "','" + arr[3].ToString() + "' ,'" + arr[4].ToString() + "','" 
                        + arr[5].ToString() + "','" + arr[6].ToString() + "','" + mess_time_prev + "','" + mess_time_next + "','" + arr[13].ToString() + "',' 0 ', ' 0 ','" + value_press + "', @date, @time)";
                    m_sqlCmd.Parameters.AddWithValue("@id", id ?? "");
                    m_sqlCmd.Parameters.AddWithValue("@date", date ?? "");
                    m_sqlCmd.Parameters.AddWithValue("@time", time ?? "");
                    // Constraint failures are swallowed like in table 1; other SQLite errors go to
                    // the outer handler.
                    try
                    {
                        m_sqlCmd.ExecuteNonQuery();
                    }
                    catch (SQLiteException ex) when (ex.ResultCode == SQLiteErrorCode.Constraint) {
                    }
                }              

                // The temperature row stores arr[0] to arr[6], the two time texts, arr[13] as
                // status, " 0 " as rezerv, arr[15] to arr[17], the average, 32 point values and
                // the date and time arguments; arr[14] is skipped.
                if (table_kind == 4)
                {
                    /* Заполняем массив температурами */
                    double value = 0;
                    // key is the index into temper_points and advances once per word pair, from 0
                    // to 31.
                    int key = 0;
                    // One two-element buffer is reused for every pair; each pass overwrites both
                    // slots before conv reads them.
                    short[] pair = new short[2];
                    String[] temper_points = new String[32];
                    // i runs 20, 22, …, 82, which is 32 passes: the pair arr[20], arr[21] fills
                    // temper_point_1 and the pair arr[82], arr[83] fills temper_point_32, so arr
                    // needs at least 84 elements.
                    for (int i = 20; i < 84; i += 2)
                    {
                        pair[0] = arr[i];
                        pair[1] = arr[i + 1];

                        // Each point is parsed and rounded to three decimals the same way as the
                        // pressure value.
                        value = Convert.ToDouble(conv.arrayInt16_to_string(pair));
                        value = Math.Round(value * 1000) / 1000;
                        temper_points[key] = value.ToString();
                        key++;
                    }
                    // The average comes from the pair arr[18], arr[19], just ahead of the first
                    // point pair.
                    pair[0] = arr[18];
                    pair[1] = arr[19];
                    value = Convert.ToDouble(conv.arrayInt16_to_string(pair));
                    value = Math.Round(value * 1000) / 1000;
                    string average_temper = value.ToString();

                    string mess_time_prev = arr[7].ToString("D2") + ":" + arr[8].ToString("D2") + ":" + arr[9].ToString("D2");
                    string mess_time_next = arr[10].ToString("D2") + ":" + arr[11].ToString("D2") + ":" + arr[12].ToString("D2");

                    /* Таблица Температур */
                    m_sqlCmd.CommandText = "INSERT INTO BIV_2_table_3_TEMPER('number','address_BIV2','type_pp','versia_po','status_svazi','number_no_connect','status_pp','ed_mess','mess_time_prev','mess_time_next','status','rezerv','number_point_mess','status_mess_16_prev','status_mess_16_next','average_temper','temper_point_1','temper_point_2','temper_point_3','temper_point_4','temper_point_5','temper_point_6','temper_point_7','temper_point_8','temper_point_9','temper_point_10','temper_point_11','temper_point_12','temper_point_13','temper_point_14','temper_point_15','temper_point_16','temper_point_17','temper_point_18','temper_point_19','temper_point_20','temper_point_21','temper_point_22','temper_point_23','temper_point_24','temper_point_25','temper_point_26','temper_point_27','temper_point_28','temper_point_29','temper_point_30','temper_point_31','temper_point_32','c_date','c_time')"
                    + "values(@id,'" + arr[0].ToString() + "','" + arr[1].ToString() + "', '" + arr[2].ToString() + "','" + arr[3].ToString() + "', '" + arr[4].ToString() + "','" + arr[5].ToString() + "','" + arr[6].ToString() + "', '" 
                    + mess_time_prev + "','" + mess_time_next + "','" + arr[13].ToString() + "',' 0 ','" + arr[15].ToString() + "','" + arr[16].ToString() + "','" + arr[17].ToString() + "','" 
                    + average_temper + "','" + temper_points[0] + "','" + temper_points[1] + "','" + temper_points[2] + "','" + temper_points[3] + "','" 
                    + temper_points[4] + "','" + temper_points[5] + "','" + temper_points[6] + "','" + temper_points[7] + "','" 
                    + temper_points[8] + "','" + temper_points[9] + "','" + temper_points[10] + "','" + temper_points[11] + "','" 
                    + temper_points[12] + "','" + temper_points[13] + "','" + temper_points[14] + "','" + temper_points[15] + "','" 
                    + temper_points[16] + "','" + temper_points[17] + "','" + temper_points[18] + "','" + temper_points[19] + "','" 
                    + temper_points[20] + "','" + temper_points[21] + "','" + temper_points[22] + "','" + temper_points[23] + "','" 
                    + temper_points[24] + "','" + temper_points[25] + "','" + temper_points[26] + "','" + temper_points[27] + "','" 
                    + temper_points[28] + "','" + temper_points[29] + "','" + temper_points[30] + "','" + temper_points[31] + "',"
                    + "@date, @time)";
                    // Parameters are bound after the command text is set, and the names must match
                    // the @id, @date and @time placeholders in it.
                    m_sqlCmd.Parameters.AddWithValue("@id", id ?? "");
                    m_sqlCmd.Parameters.AddWithValue("@date", date ?? "");
                    m_sqlCmd.Parameters.AddWithValue("@time", time ?? "");
                    try
                    {
                        m_sqlCmd.ExecuteNonQuery();
                    }
                    catch (SQLiteException ex) when (ex.ResultCode == SQLiteErrorCode.Constraint) {
                    }
                }

                /* Таблица Сдвигов */
                if (table_kind == 5)
                {                   
                    // The three level values are parsed and rounded to three decimals, while basa
                    // and the three shifts below keep conv's text unparsed and unrounded.
                    double value = 0;
                    short[] pair = new short[2];

                    // level_1 to level_3 come from the consecutive pairs starting at arr[17],
                    // arr[19] and arr[21].
                    pair[0] = arr[17];
                    pair[1] = arr[18];
                    value = Convert.ToDouble(conv.arrayInt16_to_string(pair));
                    value = Math.Round(value * 1000) / 1000;
                    var level_1 = value.ToString();

                    pair [ 0 ] = arr [ 19 ];
                    pair [ 1 ] = arr [ 20 ];
                    value = Convert.ToDouble(conv.arrayInt16_to_string(pair));
                    value = Math.Round(value * 1000) / 1000;
                    var level_2 = value.ToString();

                    pair[0] = arr[21];
                    pair[1] = arr[22];
                    value = Convert.ToDouble(conv.arrayInt16_to_string(pair));
                    value = Math.Round(value * 1000) / 1000;
                    var level_3 = value.ToString();

                    // basa and shift_1 to shift_3 come from the pairs starting at arr[27],
                    // arr[29], arr[31] and arr[33], so a text that is not a number is stored as is
                    // instead of throwing.
                    pair[0] = arr[27];
                    pair[1] = arr[28];
                    var basa = conv.arrayInt16_to_string(pair);

                    pair[0] = arr[29];
                    pair[1] = arr[30];
                    var shift_1 = conv.arrayInt16_to_string(pair);

                    pair[0] = arr[31];
                    pair[1] = arr[32];
                    var shift_2 = conv.arrayInt16_to_string(pair);

                    pair[0] = arr[33];
                    pair[1] = arr[34];
                    var shift_3 = conv.arrayInt16_to_string(pair);

                    // These time texts come from arr[7..12], as in the pressure and temperature
                    // branches.
                    string mess_time_prev = arr[7].ToString("D2") + ":" + arr[8].ToString("D2") + ":" + arr[9].ToString("D2");
                    string mess_time_next = arr[10].ToString("D2") + ":" + arr[11].ToString("D2") + ":" + arr[12].ToString("D2");

                    /* Таблица сдвигов */
                    m_sqlCmd.CommandText = "INSERT INTO BIV_2_table_3_SHIFT('number','address_BIV2','type_pp','versia_po','status_svazi','number_no_connect','status_pp','ed_mess','mess_time_prev','mess_time_next','status','rezerv_1','number_popl','status_plp','level_1','level_2','level_3','rezerv_2','rezerv_3','rezerv_4','rezerv_5','basa','shift_1','shift_2','shift_3','rezerv_6','rezerv_7','rezerv_8','rezerv_9','rezerv_10','rezerv_11','kolvo_poplavok','c_date','c_time')"
                        + "values(@id,'" + arr[0].ToString() + "','" + arr[1].ToString() + "', '" + arr[2].ToString() + "','" + arr[3].ToString() + "' ,'"
                        + arr[4].ToString() + "','" + arr[5].ToString() + "','" + arr[6].ToString() + "', '" + mess_time_prev + "','" + mess_time_next + "','"
                        + arr[13].ToString() + "','" + arr[14].ToString() + "','" + arr[15].ToString() + "','" + arr[16].ToString() + "','" + level_1 + "','"
                        + level_2 + "','" + level_3 + "','" + arr[23].ToString() + "','" + arr[24].ToString() + "','" + arr[25].ToString() + "','"
                        + arr[26].ToString() + "','" + basa + "','" + shift_1 + "','" + shift_2 + "','" + shift_3 + "','" + arr[35].ToString() + "','"
                        + arr[36].ToString() + "','" + arr[37].ToString() + "','" + arr[38].ToString() + "', '" + arr[39].ToString() + "','" + arr[40].ToString() + "','"
                        + arr[41].ToString() + "',@date,@time)";
                    // In this row arr[13] to arr[16] fill status, rezerv_1, number_popl and
                    // status_plp, arr[23] to arr[26] fill rezerv_2 to rezerv_5, arr[35] to arr[40]
                    // fill rezerv_6 to rezerv_11 and arr[41] fills kolvo_poplavok.
                    m_sqlCmd.Parameters.AddWithValue("@id", id ?? "");
                    m_sqlCmd.Parameters.AddWithValue("@date", date ?? "");
                    m_sqlCmd.Parameters.AddWithValue("@time", time ?? "");
                    try
                    {
                        m_sqlCmd.ExecuteNonQuery();
                    }
                    catch (SQLiteException ex) when (ex.ResultCode == SQLiteErrorCode.Constraint) {
                    }
                }
            }
            catch (SQLiteException ex)
            {
                // Only SQLite errors are caught here: the connection is closed and the message is
                // shown, after which the method continues to the final Close below.
                dbConn2.Close();
                MessageBox.Show("Error: " + ex.Message);
               
            }           

            dbConn2.Close();
        }


        /* Создаем базу */
        public void create_base()
        {
            // Creates the unopened dbConn and a fresh command; an exception here is ignored and
            // the method goes on.
            try
            {
                dbConn = new SQLiteConnection();
                m_sqlCmd = new SQLiteCommand();
            }
            catch
            {
            }

            // A SQLite error from any statement not wrapped in its own try lands in the handler at
            // the end, and the statements after it are skipped.
            try
            {            
                string dbfilename = "C:\\\\BIV3_sqlite.db";
                // The file is only created when missing, so an existing database keeps its data.
                if (!File.Exists(dbfilename))
                {
                    SQLiteConnection.CreateFile(dbfilename); // Если файл не существует, то создадим файл
                }

                // The schema work runs on this local connection, not on dbConn.
                SQLiteConnection dbConn2 = new SQLiteConnection(String.Format("Data Source={0}; Version=3;", dbfilename));
                dbConn2.Open();
                m_sqlCmd.Connection = dbConn2;


                /* Таблица активизации */
                m_sqlCmd.CommandText = "CREATE TABLE IF NOT EXISTS BIV_3_table_1 (id INTEGER PRIMARY KEY AUTOINCREMENT, number TEXT, versia_po TEXT, number_sens TEXT, plan_sens TEXT, number_restart TEXT, number_error Text, status TEXT, cur_time TEXT, cur_date TEXT, adr_sens_1 TEXT, adr_sens_2 TEXT, adr_sens_3 TEXT, adr_sens_4 TEXT, adr_sens_5 TEXT, adr_sens_6 TEXT, adr_sens_7 TEXT, adr_sens_8 TEXT, adr_sens_9 TEXT, adr_sens_10 TEXT, adr_sens_11 TEXT, adr_sens_12 TEXT, adr_sens_13 TEXT, adr_sens_14 TEXT, adr_sens_15 TEXT, adr_sens_16 TEXT, adr_sens_17 TEXT, adr_sens_18 TEXT, adr_sens_19 TEXT, adr_sens_20 TEXT, adr_sens_21 TEXT, adr_sens_22 TEXT, adr_sens_23 TEXT, adr_sens_24 TEXT, adr_sens_25 TEXT, adr_sens_26 TEXT, adr_sens_27 TEXT, adr_sens_28 TEXT, adr_sens_29 TEXT, adr_sens_30 TEXT, adr_sens_31 TEXT, adr_sens_32 TEXT )";
                // IF NOT EXISTS lets create_base run against an existing file without touching
                // tables already there; a table with an older column set is not altered.
                try
                {
                    m_sqlCmd.ExecuteNonQuery();
                }
                catch (SQLiteException ex)
                {
                    MessageBox.Show("Error2: " + ex.Message);
                }


                // Makes the pair cur_date, cur_time unique in BIV_3_table_1, which is what drops
                // repeated status rows in write_massiv. This must run after the table exists. The
                // older index on cur_time alone is dropped from existing files.
                m_sqlCmd.CommandText = "DROP INDEX IF EXISTS idx_column_uniq_biv3";
                // These two statements have no try of their own: if the table above could not be
                // made, or stored rows already repeat a cur_date and cur_time pair, the exception
                // skips every table below.
                m_sqlCmd.ExecuteNonQuery();
                m_sqlCmd.CommandText = "CREATE UNIQUE INDEX IF NOT EXISTS idx_column_uniq_biv3_date ON BIV_3_table_1 (cur_date, cur_time)";
                m_sqlCmd.ExecuteNonQuery();


                /* Таблица климата */
                m_sqlCmd.CommandText = "CREATE TABLE IF NOT EXISTS BIV_3_table_2 (id INTEGER PRIMARY KEY AUTOINCREMENT, number TEXT, command_reg TEXT, command_prev TEXT, plan_sens TEXT, cur_time TEXT, cur_date Text, number_no_connect TEXT, interval TEXT, div_mess TEXT, control_amp TEXT, min_border TEXT, max_border TEXT)";
                // BIV_3_table_2 gets no unique index, so write_massiv stores repeated rows for it.
                m_sqlCmd.ExecuteNonQuery();


                /* ==========================ПЛК============================ */

                /* Таблица поплавковый дефлектометр */
                m_sqlCmd.CommandText = "CREATE TABLE IF NOT EXISTS BIV_2_table_4 (id INTEGER PRIMARY KEY AUTOINCREMENT, number TEXT, command_reg TEXT, command_prev TEXT, ed_mess TEXT, number_no_connect TEXT, interval TEXT, div_mess TEXT, control_amp TEXT, min_border TEXT, max_border TEXT )";
                // Not wrapped in its own try, so a failure here skips the remaining tables.
                m_sqlCmd.ExecuteNonQuery();

                // The column list here must match the 34 columns that write_massiv inserts for
                // table_kind 5.
                m_sqlCmd.CommandText = "CREATE TABLE IF NOT EXISTS BIV_2_table_3_SHIFT (id INTEGER PRIMARY KEY AUTOINCREMENT,number TEXT, address_BIV2 TEXT, type_pp TEXT, versia_po TEXT, status_svazi TEXT, number_no_connect TEXT, status_pp TEXT, ed_mess TEXT, mess_time_prev TEXT, mess_time_next TEXT, status TEXT, rezerv_1 TEXT, number_popl TEXT, status_plp TEXT, level_1 TEXT, level_2 TEXT, level_3 TEXT, rezerv_2 TEXT, rezerv_3 TEXT, rezerv_4 TEXT, rezerv_5 TEXT, basa TEXT, shift_1 TEXT, shift_2 TEXT, shift_3 TEXT, rezerv_6 TEXT, rezerv_7 TEXT, rezerv_8 TEXT, rezerv_9 TEXT, rezerv_10 TEXT, rezerv_11 TEXT, kolvo_poplavok TEXT,c_date TEXT, c_time TEXT)";
                try
                {
                    m_sqlCmd.ExecuteNonQuery();
                }
                catch (SQLiteException ex)
                {
                    MessageBox.Show("Error3: " + ex.Message);
                }

                // Like BIV_2_table_4, this table is created with no try of its own.
                m_sqlCmd.CommandText = "CREATE TABLE IF NOT EXISTS BIV_2_table_4_SHIFT (id INTEGER PRIMARY KEY AUTOINCREMENT, number TEXT, comand_code TEXT, number_poplavok TEXT, basa TEXT, shift_1 TEXT, shift_2 TEXT, shift_3 TEXT )";
                m_sqlCmd.ExecuteNonQuery();

                /* Таблица Давления */
                m_sqlCmd.CommandText = "CREATE TABLE IF NOT EXISTS BIV_2_table_3_PRESS (id INTEGER PRIMARY KEY AUTOINCREMENT, number TEXT, address_BIV2 TEXT, type_pp TEXT, versia_po TEXT, status_svazi TEXT, number_no_connect TEXT, status_pp TEXT, ed_mess TEXT, mess_time_prev TEXT, mess_time_next TEXT, status TEXT, rezerv_1 TEXT,rezerv_2 TEXT, value_press TEXT, c_date TEXT, c_time TEXT)";
                // The PRESS and TEMPER tables get no unique index here, so their constraint
                // handlers in write_massiv rarely fire for repeated rows.
                try
                {
                    m_sqlCmd.ExecuteNonQuery();
                }
                catch (SQLiteException ex)
                {
                    MessageBox.Show("Error4: " + ex.Message);
                }           


                /* Таблица Температуры */
                m_sqlCmd.CommandText = "CREATE TABLE IF NOT EXISTS BIV_2_table_3_TEMPER (id INTEGER PRIMARY KEY AUTOINCREMENT, number TEXT, address_BIV2 TEXT, type_pp TEXT, versia_po TEXT, status_svazi TEXT, number_no_connect TEXT, status_pp TEXT, ed_mess TEXT, mess_time_prev TEXT, mess_time_next TEXT, status TEXT, rezerv TEXT, number_point_mess TEXT, status_mess_16_prev TEXT, status_mess_16_next TEXT, average_temper TEXT, temper_point_1 TEXT, temper_point_2 TEXT, temper_point_3 TEXT, temper_point_4 TEXT, temper_point_5 TEXT, temper_point_6 TEXT, temper_point_7 TEXT, temper_point_8 TEXT, temper_point_9 TEXT, temper_point_10 TEXT, temper_point_11 TEXT, temper_point_12 TEXT, temper_point_13 TEXT, temper_point_14 TEXT, temper_point_15 TEXT, temper_point_16 TEXT, temper_point_17 TEXT, temper_point_18 TEXT, temper_point_19 TEXT, temper_point_20 TEXT, temper_point_21 TEXT, temper_point_22 TEXT, temper_point_23 TEXT, temper_point_24 TEXT, temper_point_25 TEXT, temper_point_26 TEXT, temper_point_27 TEXT, temper_point_28 TEXT, temper_point_29 TEXT, temper_point_30 TEXT, temper_point_31 TEXT, temper_point_32 TEXT, c_date TEXT, c_time TEXT)";
                try
                {
                    m_sqlCmd.ExecuteNonQuery();
                }
                catch (SQLiteException ex)
                {
                    MessageBox.Show("Error5: " + ex.Message);
                }

                /* Таблица базы адресов */
                m_sqlCmd.CommandText = "CREATE TABLE IF NOT EXISTS BASE_ADR(id INTEGER PRIMARY KEY AUTOINCREMENT, number TEXT, address TEXT, comport TEXT)";
                // BASE_ADR holds the number, address and COM port rows written by
                // basa_write_address and read by read_adr.
                try
                {
                    m_sqlCmd.ExecuteNonQuery();
                }
                catch (SQLiteException ex)
                {
                    MessageBox.Show("Error_base_adr: " + ex.Message);
                }

                // On success the local connection is closed here; the error path closes only
                // dbConn.
                dbConn2.Close();
            }
            catch (SQLiteException ex)
            {
                // Shows the error, then closes dbConn; the line after the handler closes dbConn
                // again on both paths.
                MessageBox.Show("Error6: " + ex.Message);
                dbConn.Close();
            }
            // dbConn was never opened, so this close has no open connection to end.
            dbConn.Close();
        }              


        /*  Устанавливает в выпадающем списке адреса, COM-порты*/
        public void read_adr(string name_table)
        {
            // The using declaration below disposes the connection when the method returns, even if
            // the reader throws.
            m_sqlCmd = new SQLiteCommand();
            string dbfilename = "C:\\\\BIV3_sqlite.db";
            using SQLiteConnection dbConn2 = new SQLiteConnection(String.Format("Data Source={0}; Version=3;", dbfilename));
            dbConn2.Open(); // Открыть базу данных 
            m_sqlCmd.Connection = dbConn2;

            // k counts the rows read and doubles as the next free slot in the form's arrays.
            var k = 0;
            // The drop-down list is emptied and shown but gets no items here; only the portname
            // and id arrays are filled.
            Program.f1.ID_select.Items.Clear();
            Program.f1.ID_select.Visible = true;

            // The table name is wrapped in single quotes with each quote in it doubled, so a'b
            // becomes 'a''b'; DISTINCT collapses repeated comport and address pairs, such as those
            // added by repeated basa_write_address calls.
            using (SQLiteDataReader r = new SQLiteCommand("SELECT DISTINCT comport, address FROM '" + (name_table ?? "").Replace("'", "''") + "'", dbConn2).ExecuteReader())
            {
                // An empty table leaves k at 0 and the arrays unchanged.
                if (r.HasRows)
                {
                    while (r.Read())
                    {
                        var id = r["address"]; // адрес
                        var port = r["comport"]; // порт

                        // portname and id must have room for every distinct pair; slots past the
                        // last row keep whatever they held before.
                        Program.f1.portname[k] = port.ToString();
                        // address is stored as text and converted here: "17" gives 17, while a
                        // null, non-numeric or out-of-range value throws.
                        Program.f1.id[k] = Convert.ToInt16(id);
                        k++;
                    }
                }
                // Closing the reader before the connection releases its hold on the file; the
                // using blocks would close both anyway.
                r.Close();
                dbConn2.Close();
            }
        }



        

        /*Запись данных в базу адресов COM-порт и адрес*/
        public void basa_write_address(string number, string address, string comport)
        {
            // A fresh command keeps parameters from any earlier call off this insert.
            m_sqlCmd = new SQLiteCommand();
            string dbfilename = "C:\\\\BIV3_sqlite.db";
            SQLiteConnection dbConn2 = new SQLiteConnection(String.Format("Data Source={0}; Version=3;", dbfilename));
            dbConn2.Open();
            m_sqlCmd.Connection = dbConn2;

            // BASE_ADR has no unique constraint, so calling this twice with the same values stores
            // two rows.
            m_sqlCmd.CommandText = "INSERT INTO BASE_ADR ('number','address','comport')"
                                        + "values(@number,@address,@comport)";
            // A null argument is stored as an empty string.
            m_sqlCmd.Parameters.AddWithValue("@number", number ?? "");
            m_sqlCmd.Parameters.AddWithValue("@address", address ?? "");
            m_sqlCmd.Parameters.AddWithValue("@comport", comport ?? "");
            try
            {
                // A failed insert shows the message and the connection is still closed below.
                m_sqlCmd.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }
            dbConn2.Close();
        }



        /*Проверка на внесенные данные по адресам в базу данных*/
        public void test_count()
        {
            // Uses a local command, so m_sqlCmd is left as it was.
            SQLiteCommand cmd = new SQLiteCommand();
            string dbfilename = "C:\\\\BIV3_sqlite.db";
            using SQLiteConnection dbConn2 = new SQLiteConnection(String.Format("Data Source={0}; Version=3;", dbfilename));

            dbConn2.Open();
            cmd.Connection = dbConn2;

            // count(number) counts only rows whose number is not NULL, and write_massiv stores an
            // empty string rather than NULL when id is null.
            cmd.CommandText = "SELECT count(number) FROM BIV_3_table_1";
            // ExecuteScalar returns the count, which Convert.ToInt32 turns into an int for the
            // comparison.
            if (Convert.ToInt32(cmd.ExecuteScalar()) != 0)
            {
                // The button is only ever enabled here; a zero count leaves it in whatever state
                // it already had.
                Program.f1.Save_adr_search.Enabled = true;
            }
            dbConn2.Close();
        }




        /* Удаление данных из таблицы*/
        public void basa_delete(string name_table)
        {
            m_sqlCmd = new SQLiteCommand();
            string dbfilename = "C:\\\\BIV3_sqlite.db";
            using SQLiteConnection dbConn2 = new SQLiteConnection(String.Format("Data Source={0}; Version=3;", dbfilename));
            dbConn2.Open();
            m_sqlCmd.Connection = dbConn2;

            // Removes the table and its indexes; IF EXISTS makes a missing table a no-op, and
            // inserts into a dropped table fail until create_base runs again.
            m_sqlCmd.CommandText = "DROP TABLE  IF EXISTS '" + (name_table ?? "").Replace("'", "''") + "'";
            m_sqlCmd.ExecuteNonQuery();

            dbConn2.Close();
        }

        public void delete_data(string name_table)
        {
            m_sqlCmd = new SQLiteCommand();
            string dbfilename = "C:\\\\BIV3_sqlite.db";
            using SQLiteConnection dbConn2 = new SQLiteConnection(String.Format("Data Source={0}; Version=3;", dbfilename));
            dbConn2.Open();
            m_sqlCmd.Connection = dbConn2;

            // Unlike basa_delete this keeps the table and its indexes and removes every row, but a
            // missing table throws here because there is no IF EXISTS.
            m_sqlCmd.CommandText = "DELETE FROM '" + (name_table ?? "").Replace("'", "''") + "'";
            m_sqlCmd.ExecuteNonQuery();

            dbConn2.Close();
        }
    }
}
