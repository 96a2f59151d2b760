using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;

using FluentModbus;


namespace BIV
{
    public class Main_Window : Form
    {
        public int type_screen;
        public int type_sensor;
        public string id_biv3;

        #region Public Property
        /// <summary>
        /// 0 while polling is allowed, 1 while a setup form, a search or the database write holds
        /// the port.
        /// </summary>
        public int prep = 0;
        private bool isEqual;
        public int start_point_temper = 20; // Первескомый индекс для  точек уставок температуры / End 31 точка
        public int end_point_temper = 82; // Последний индекс для точек уставок температуры
        static int number_point_temper = 32;
        /// <summary>
        /// Indexed [Modbus address 0..247, setpoint 0..31].
        /// </summary>
        string[,] point_temper = new string[248, number_point_temper];  //масиив под точки температуры
        public int start_point_shift = 17; // Первескомый индекс для  точек уставок уровня 
        public int end_point_shift = 21; // Последний индекс для точек уставок уровня
        static int number_point_shift = 3;
        public string[,] point_shift = new string[248, number_point_shift];  //масиив под точки уровня
        public string[] point_press = new string[248]; // масиив под точки давления
        public double[] point_press_lim_min = new double[248];  // Миимум точик давления
        public double[] point_press_lim_max = new double[248];//  Мксимум точик давления

        public short[] massiv_biv2 = new short[100]; //обший масиив
        short[] massiv_biv3 = new short[44]; //масиив биви32
        short[] massiv_biv3_copy = new short[44]; //масиив биви32
        private BIV2_setup_press newForm_press;
        private BIV2_setup_temper newForm_temper;
        private BIV2_setup_shift newForm_shift;
        private Reports newForm_reports;
        private BIV3_nastr newForm_setup;   
        private Message_find new_message_find;
        public int x_loc, y_loc;
        public short[] Array_type = new short[32]; //тип датчика
        short[] mas_tmp = new short[4];  // временный масиив
        public short[] Array_hour_mess = new short[32]; //час непер.
        public short[] Array_minute_mess = new short[32]; //минута непер.
        public short[] Array_second_mess = new short[32]; //секунда непер.
        public short[] Array_address_biv2 = new short[32]; // адрес датчика модбас
        public short[] Array_ver_prog = new short[32]; // Версия ПО
        public short[] Array_status = new short[32];  //статус сеансы
        public short[] Array_sv_error = new short[32]; // непропущенные соседние
        public short[] Array_bat = new short[32];   // статус батареи

        /// <summary>
        /// Indexed [hub slot 0..30, register]. The _copy arrays hold the previous pass for change
        /// detection in sql_wr.
        /// </summary>
        short[,] arr_press = new short[32, 18];  //массив точек давления
        short[,] arr_press_copy = new short[32, 18];  //массив точек давления (копия для сравнения)
        short[,] arr_shift = new short[32, 41];  //массив точек уровня
        short[,] arr_shift_copy = new short[32, 41];  //массив точек уровня
        short[,] arr_temper = new short[32, 84];  //массив точек температуры
        short[,] arr_temper_copy = new short[32, 84];  //массив точек температуры

        #endregion

        #region Поиск Com портов и ModBus датчиков
        /////////////////////////////////////////////////////////////////
        //  Глобальные переменные////////////////////////////////////////
        public string[] ports;  //масиив для размещения всех Com портов
        public string PortName = "";
        public int number_port;  //номер порта в масиви ports
        public ToolStripLabel infoLabel;
        public int result;
        public int find_var;   //признак числа непустых массивов базы ModBus адресов All_ModBus_dev
        public int cnt_tmp;
        public int open_ports;//признак числа портов
        public int closed_ports;//признак числа непустых портов
        public int scan_step;//признак числа проверки совпадения заданного числа непустых адресов MODBus и 248
        public int number;
        /// <summary>
        /// The scan loop covers addresses 1..245 (j &lt; max_address).
        /// </summary>
        private static int max_address = 246;

        public Thread t;  //поток поиска устройств в выбранном порте
        public Thread tt;  //поток поиска устройств в выбранном порте

        public bool stop_sreem; //флаг - прерывания поиска
        private Stop_search stop_search;

        public int end_search;  // переменная приэкстренном прекращении поиска
        public byte flag_sql;
        public byte del_base;
        public int type_search;
        public byte flag_port;
        public byte start_hand;
        
        public short[] adr_massiv = new short[32];  //масиив 31-го найденного адреса датчика
        public string[] portname = new string[1024];  //масиив для записи в базу имени порта
        public int[] id = new int[1024];              //масиив для записи в базу адреса устройства
        string current_date = "";                     //текущая дата для таблицы OUTPUT_DATA
        string current_time = "";                     //текущее время для таблицы OUTPUT_DATA
        string current_date_biv3 = "";               //текущая дата из БИВ3 для таблицы OUTPUT_DATA
        string current_time_biv3 = "";               //текущее время из БИВ3 для таблицы OUTPUT_DATA

        public Main_Window()
        {
            InitializeComponent();
            // The class refers to itself through Program.f1, so this must be set before any
            // handler runs.
            Program.f1 = this;
        }

        private void Main_Window_Load(object sender, EventArgs e) // Загрузка головного окна при запуске программы
        {
            ToolTip toolTip1 = new ToolTip();
            //Вывод текст подсказки при захате координат указателя мыши на объекты
            toolTip1.SetToolTip(this.but_setting, "Вызов установок БИВ3");
            toolTip1.SetToolTip(this.text_address, "Адрес выбранного БИВ3");
            toolTip1.SetToolTip(this.lab_time, "Текущеее время БИВ3");
            toolTip1.SetToolTip(this.but_result, "Переход на страницу формирования отчетов");
            toolTip1.SetToolTip(this.but_close, "Выход из программы");

            but_result.Enabled = false;
            this.Text = "БИВ-RF Терминал";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.HelpButton = true;
            but_setting.Width = 125;
            but_setting.Height = 29;
            but_setting.Text = "БИВ3";
            but_setting.Enabled = false;

            Table.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            Table.AllowUserToAddRows = false;
            Table.RowHeadersVisible = false;
            //Параметры для заполнения таблицы адресов ModBus
            Table.ColumnCount = 8;
            Table.Columns[0].HeaderText = "Номер";
            Table.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;
            Table.Columns[0].Width = 70;
            Table.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Table.Columns[1].HeaderText = "Адрес";
            Table.Columns[1].SortMode = DataGridViewColumnSortMode.Programmatic;
            Table.Columns[1].Width = 70;
            Table.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Table.Columns[2].HeaderText = "Тип датчика";
            Table.Columns[2].SortMode = DataGridViewColumnSortMode.Programmatic;
            Table.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Table.Columns[3].HeaderText = "Время";
            Table.Columns[3].SortMode = DataGridViewColumnSortMode.Programmatic;
            Table.Columns[3].Width = 100;
            Table.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Table.Columns[4].HeaderText = "Данные";
            Table.Columns[4].SortMode = DataGridViewColumnSortMode.Programmatic;
            Table.Columns[4].Width = 190;
            Table.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Table.Columns[5].HeaderText = "Статус";
            Table.Columns[5].SortMode = DataGridViewColumnSortMode.Programmatic;
            Table.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Table.Columns[6].HeaderText = "Пропуск сеанса";
            Table.Columns[6].SortMode = DataGridViewColumnSortMode.Programmatic;
            Table.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Table.Columns[7].HeaderText = "Статус батареи";
            Table.Columns[7].SortMode = DataGridViewColumnSortMode.Programmatic;
            Table.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            port_name.Visible = false;
            progressBar1.Visible = false;
            progressBar1.Minimum = 0;

            lab_find.Visible = false;
            ID_select.Visible = false;
            Text_port.Visible = false;
            Save_adr_search.Enabled = false;
            SQLITE basa = new SQLITE();
            //Создание базы
            try
            {
                // Errors from creating the database are swallowed so the window still opens.
                basa.create_base();
                basa.test_count();
            }
            catch { }

            //Запуск таймера для индикации текущей даты и времени
            timer1.Enabled = true;


        }
        private void Main_Window_HelpButtonClicked(object sender, CancelEventArgs e) // Выоз окна с подсказками и справкой при обращении к иконке в строке Заголовка
        {
            Help.ShowHelp(this, "BIV3.chm");    
        }

        /// <summary>
        /// Stops polling before closing; FormClosed also calls Application.Exit.
        /// </summary>
        private void but_close_Click(object sender, EventArgs e)  // Кнопка - закрытия программы
        {
            try
            {
                timer_mobus.Stop();
                timer_mobus.Enabled = false;
                Close();
            }
            catch { }         
            Application.Exit();
        }

        private void but_setting_Click(object sender, EventArgs e) // Кнопка - Установки БИВ3
        {
            flag_port = 1;
            newForm_setup = new BIV3_nastr();
            newForm_setup.start_biv3(text_address.Text);
            x_loc = this.Location.X;
            y_loc = this.Location.Y;
            this.Hide();
            newForm_setup.Show();
        }

        /// <summary>
        /// Before a sensor form opens, prep is set to 1 and the timer stopped, so no poll uses the
        /// port while the form is shown. Column 1 (address) and column 0 (row number) go to the
        /// form.
        /// </summary>
        private void Table_CellDoubleClick(object sender, DataGridViewCellEventArgs e)  // ДВое нажатие по выбранному датчику - выод окна соответстуюшего выбранному датчику
        {
            // RowIndex -1 is the header row.
            if (e.RowIndex != -1)
            {
                if (Table.Rows[e.RowIndex].Cells[2].Value.ToString() == "Датчик давления")
                {
                    Program.f1.prep = 1; 
                    Program.f1.timer_mobus.Stop();
                    Program.f1.timer_mobus.Enabled = false;
                    Program.f1.timer_mobus.Dispose();
                    Program.f1.t.Join();
                    newForm_press = new BIV2_setup_press();
                    newForm_press.biv2_start(Table.Rows[e.RowIndex].Cells[1].Value.ToString(), Table.Rows[e.RowIndex].Cells[0].Value.ToString());
                    x_loc = this.Location.X;
                    y_loc = this.Location.Y;
                    this.Hide();
                    newForm_press.Show();
                }

                if (Table.Rows[e.RowIndex].Cells[2].Value.ToString() == "Датчик температуры")
                {
                    Program.f1.prep = 1;
                    Program.f1.timer_mobus.Stop();
                    Program.f1.timer_mobus.Enabled = false;
                    Program.f1.timer_mobus.Dispose();
                    Program.f1.t.Join();
                    newForm_temper = new BIV2_setup_temper();
                    newForm_temper.biv2_start(Table.Rows[e.RowIndex].Cells[1].Value.ToString(), Table.Rows[e.RowIndex].Cells[0].Value.ToString());
                    x_loc = this.Location.X;
                    y_loc = this.Location.Y;
                    this.Hide();
                    newForm_temper.Show();
                }

                if (Table.Rows[e.RowIndex].Cells[2].Value.ToString() == "Датчик уровня")
                {
                    Program.f1.prep = 1;                    
                    Program.f1.timer_mobus.Stop();
                    Program.f1.timer_mobus.Enabled = false;
                    Program.f1.timer_mobus.Dispose();
                    Program.f1.t.Join();
                    newForm_shift = new BIV2_setup_shift();
                    newForm_shift.biv2_start(Table.Rows[e.RowIndex].Cells[1].Value.ToString(), Table.Rows[e.RowIndex].Cells[0].Value.ToString());
                    x_loc = this.Location.X;
                    y_loc = this.Location.Y;
                    this.Hide();
                    newForm_shift.Show();
                }
            }
        }

        /// <summary>
        /// Fills ID_select with the distinct nonzero addresses recorded for the chosen port. An id
        /// of 0 is an unused slot.
        /// </summary>
        private void port_select_SelectedIndexChanged(object sender, EventArgs e)   // При выборе  Port - вывод перечня найденных ModBus адресов  в  ext_box
        {
            int rowCount;
            string last_port;
            rowCount = Table.Rows.Count;
            if (rowCount != 0)
            {
                // Rows are removed from the last index down so each queued index is still valid
                // when it runs.
                for (int i = rowCount - 1; i >= 0; i--)
                {
                    this.BeginInvoke(new MyDelegate_table_1_remove(Remove_table_1), new object[] { i });
                }
            }
            text_address.Text = "";

            PortName = port_select.Text;
            Text_port.Text = port_select.Text;

            last_port = "";
            for (int i = 0; i < Program.f1.portname.Length; i++)
            {
                if (Program.f1.portname[i] != "")
                {
                    // last_port skips repeats of the same port name, so the inner scan runs once
                    // per run of identical names.
                    if (last_port != Program.f1.portname[i])
                    {
                        last_port = Program.f1.portname[i];
                        if (last_port != null)
                        {
                            try
                            {
                                if (Program.f1.portname[i] == Program.f1.port_select.SelectedItem.ToString())
                                {                                    
                                    Program.f1.ID_select.Items.Clear();                                    
                                    for (int i1 = 0; i1 < Program.f1.id.Length; i1++)
                                    {
                                        if (Program.f1.id[i1] != 0 && Program.f1.portname[i1] == Program.f1.port_select.SelectedItem.ToString() )
                                        {                                            
                                            // Contains keeps each address once even when several
                                            // slots hold it.
                                            if (!Program.f1.ID_select.Items.Contains(Program.f1.id[i1]))
                                            {                                                
                                                Program.f1.ID_select.Items.Add(Program.f1.id[i1]);
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                Console.WriteLine("TEST");
                            }
                        }
                    }
                }
            }
        }

        public void Find_COM()  // Функция по поиску в диапазоне 00-247 ModBUS адресов во всех COM  портах
        {
            tool_search.Enabled = false;
            SerialPort port = new SerialPort();
            stop_search = new Stop_search();
            ports = SerialPort.GetPortNames();  // Определяем все доступные COM-порты
            try
            {
                for (int i = 0; i < ports.Length; i++)
                {
                    port.PortName = ports[i];
                    try
                    {
                        // A port that cannot be opened, whether missing or in use, adds to
                        // closed_ports. That lowers open_ports and the progress maximum.
                        port.Open();
                        Thread.Sleep(100);
                        port.Close();
                    }
                    catch
                    {
                        closed_ports += 1;
                    }
                }
                port.Close();
                open_ports = ports.Length - closed_ports; // Подсчет действительного числа доступных портов
                // Each port that opened gets 32 slots: with 3 ports and 1 unopenable, open_ports is
                // 2 and both arrays hold 64 entries. Array.Resize keeps existing entries up to the new
                // length.
                Array.Resize(ref portname, open_ports * 32);
                Array.Resize(ref id, open_ports * 32);

                // 246 steps per open port. cmd_progressbar compares against the same product to
                // detect the end of the scan.
                progressBar1.Maximum = max_address * (ports.Length - closed_ports);
                // IsBackground lets the process exit while the scan thread is still running.
                t = new Thread(new ThreadStart(Modbus));
                t.IsBackground = true;
                t.Start();
            }
            catch
            {
                port.Close();
            }
            port.Close();
        }

        public void Modbus() // Основаня функция проверки в ModBUS портах наличия устройств по  указанному адресу
        {
            try
            {
                scan_step = 0;
                // Emptied once for the whole search, before any port's scan records a device.
                SQLITE basa = new SQLITE();
                if (type_search == 0)
                {
                    try
                    {
                        basa.delete_data("BASE_ADR");
                    }
                    catch
                    {
                    }
                }

                // Every listed port gets its own client and task, so the ports are scanned in
                // parallel. scan_step and number are shared between these tasks.
                for (int i_port_number = 0; i_port_number < ports.Length; i_port_number++)
                {
                    var port_name = ports[i_port_number];
                    // 9600 baud, no parity, one stop bit.
                    var client = new ModbusRtuClient              // Установка параметровy ModBus соединения
                    {
                        BaudRate = 9600,
                        Parity = Parity.None,
                        StopBits = StopBits.One
                    };
                    // client and port_name are declared inside the loop body, so each task
                    // captures its own pair.
                    Task.Run(() =>
                    {
                        Task.WaitAll();
                        try
                        {
                            // A failed Connect is swallowed, and the scan of that port still runs.
                            client.Connect(port_name);
                        }
                        catch{ }
                        
                        try
                        {
                            DoClientWork1(client, port_name); // Функция по поиску по указанному ranges адресов 
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Er1: " + ex.Message);
                        }

                        client.Close();  // завершаем ModBUS соединение  
                    });
                }
            }
            catch
            {
                Console.WriteLine("ОШИБКА 7");

            }

        }

        /// <summary>
        /// Scans addresses 1..245 on one port. type_search 0 queries each address and records the
        /// responders. 1 queues a read of the saved BASE_ADR table instead of querying. Other
        /// values only advance the progress bar.
        /// </summary>
        private void DoClientWork1(ModbusRtuClient client, string port_name) // Функция по поиску по указанному ranges адресов 
        {
            Span<byte> data;
            var time_04 = TimeSpan.FromMilliseconds(100);                                       //задержка в цикле
            int unitIdentifier = 0;

            //Пперменная величина для настройки интервала времени ожидания ответа мастера от сервера
            client.ReadTimeout = 1000;

            // With ReadTimeout at 1000 ms, a port where nothing answers takes about 245 s to scan,
            // and each answer adds a 100 ms pause.
            for (int j = 1; j < max_address; j++)
            {
                // end_search = 1 stops the scan before the next address.
                if (end_search == 1)
                {
                    progressBar1.Value = 0;
                    t.Join();
                    break;
                }
                else
                {
                    unitIdentifier = j;
                    scan_step += 1;
                    cmd_progressbar(scan_step);
                    try
                    {
                        if (type_search == 0)
                        {
                            data = client.ReadInputRegisters<byte>(unitIdentifier, 0, 44);
                            System.Threading.Thread.Sleep(time_04);

                            // The ports' tasks share number, portname and id, so one task at a
                            // time fills a slot. The port name is written on every answered read;
                            // number advances only when the address is accepted, so the next
                            // accepted address overwrites a rejected one.
                            lock (id)
                            {
                                portname[number] = port_name;

                                // An address counts as found when the first two bytes, high byte
                                // first, differ from the address itself: data[0] = 0x00 and data[1] =
                                // 0x05 give 5, so unit 5 answering 5 is not counted. A unit that does
                                // not answer throws into the catch below and is skipped.
                                if (unitIdentifier != ((data[0] << 8) | data[1]))
                                {
                                    id[number] = unitIdentifier;

                                    // The database write is queued to the UI thread. number is boxed
                                    // by value, so the increment below does not change the queued row.
                                    this.BeginInvoke(new MyDelegate_wr_sql(sql_wr_adr), new object[] { number, unitIdentifier, port_name });
                                    number += 1;
                                    find_var = 1;
                                    Base.Enabled = true;
                                }
                            }
                        }
                        else if (type_search == 1)
                        {
                            string name_1 = "BASE_ADR";
                            this.BeginInvoke(new MyDelegate_rd_sql(sql_read_adr), new object[] { name_1 });
                            number += 1;
                            find_var = 1;
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Processing failed: " + ex.Message);
                        Console.WriteLine("ОШИБКА 6");
                    }
                }
            }
            client.Close();
        }

        public delegate void MyDelegate_wr_sql(int number, int unitIdentifier, string port_name);
        private void sql_wr_adr(int number, int unitIdentifier, string port_name) // Функция записи по найденных адресов в базу
        {
            SQLITE basa = new SQLITE();
            basa.basa_write_address(number.ToString(), unitIdentifier.ToString(), port_name);
        }

        public delegate void MyDelegate_rd_sql(string name_table);
        private void sql_read_adr(string name) // Функция чтения по найденных адресов в базе
        {
            SQLITE basa = new SQLITE();
            basa.read_adr(name);
        }

        /// <summary>
        /// Each tick starts a new thread. The local t is not the field t, so Join calls on t
        /// elsewhere wait for the search thread, not for this poll.
        /// </summary>
        private void timer_mobus_Tick(object sender, EventArgs e) // По истечении времени 1000 мс таймера производим 
        {
            // регулярно обновление таблицы с данными в режиме ModBUS
            Thread t = new Thread(Modbus_1);
            t.Start();
        }



        /// <summary>
        /// One poll cycle on a worker thread. It reads the hub array, then for each nonzero slot
        /// reads the sensor type, setpoints and status registers, and rebuilds the table.
        /// </summary>
        private void Modbus_1() // параметры  основного чтения 
        {
			PortName = Text_port.Text;
            Console.WriteLine ("PORT_NAME = " + PortName);
            Console.WriteLine ("text_address = " + text_address.Text);

            try
            {
                //Толкьо для отображения клментов на экране во время отладки
                this.Invoke(new ThreadStart(() =>
                {
                    if (!radioBut.Checked) 
                    {
                        radioBut.Checked = true;
                    }
                    else if (radioBut.Checked)
                    {
                        radioBut.Checked = false;
                    }
                }               	
		       ));

                convertacion conv = new convertacion();

                // The timer stays stopped for the length of the cycle and Start_time restarts it
                // at the end, so the next cycle begins about 1 s after this one finishes instead
                // of overlapping it.
                timer_mobus.Stop();
                var time_04 = TimeSpan.FromMilliseconds(100);   //задержка в цикле

                int number_reg = 0;
                ModBus_read_04 rd_04 = new ModBus_read_04();
                ModBus_read_byte_04 rd_byte_04 = new ModBus_read_byte_04();

                // The loops below test prep on every pass, so setting it to 1 from the UI thread
                // cuts the cycle short.
                if (prep == 0)
                {
                    try
                    {
                        // The read runs on the UI thread through Invoke, so it can read
                        // text_address directly while the worker waits.
                        this.Invoke(new ThreadStart(() =>
                        {
                            massiv_biv3 = rd_04.command_read(text_address.Text);
                        }
                        ));                                                             //Полученный  массива 11-14 из массива Input Register (0х04) BIVx3
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Er2: " + ex.Message);
                    }

                    // Сравниваем текущий массив BIVx3 со старым для определения обнвлений
                    isEqual = massiv_biv3.SequenceEqual(massiv_biv3_copy);

                    // isEqual was computed before this snapshot is refreshed, so it tells sql_wr
                    // whether the hub array changed since the previous poll.
                    for (int i = 0; i < 44; i++)
                    {
                        massiv_biv3_copy[i] = massiv_biv3[i];
                    }                    
                }

                for (int i = 0; i < 31; i++)
                {
                    if (prep == 1)
                    {
                        break;
                    }
                    // Hub registers 12..42 hold the Modbus addresses of up to 31 sensors. A 0
                    // marks an empty slot, and the polling and table loops skip it.
                    adr_massiv[i] = massiv_biv3[i + 12];           //Определения наличия активных ModBUS датчиков BIV2x (сохранблеиме в массив)   
                }
                //Получения и обработка даты и времени
                current_date_biv3 = "20" + massiv_biv3[11].ToString("D2") + "-" + massiv_biv3[10].ToString("D2") + "-" + massiv_biv3[9].ToString("D2");
                // The date above takes a two-digit year, the month and the day from registers 11,
                // 10 and 9, each padded by "D2" and prefixed with "20". The time takes hh:mm:ss
                // from registers 6, 7 and 8.
                current_time_biv3 = massiv_biv3[6].ToString("D2") + ":" + massiv_biv3[7].ToString("D2") + ":" + massiv_biv3[8].ToString("D2");

                current_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                current_time = DateTime.Now.ToString("HH:mm:ss");

                this.Invoke(new ThreadStart(() =>
                    {
                        lab_time.Text = current_date_biv3 + " / " + current_time_biv3;
                    }
                ));

                if (prep == 0)
                {
                    for (int i = 0; i < 31; i++)
                    {
                        if (prep == 1)
                        {
                            i = 0;
                            break;
                        }

                        if (adr_massiv[i] != 0)
                        {                         
                            try //Определения типа каждого  из активных Modbus   датчика BIV2x по входным регистрам (0х04) BIVx3  по его адресу 
                            {//Данные массива 14 из массива Input Register (0х04)
                                // The short read serves only to get the type code in mas_tmp[1];
                                // the length of the next read depends on it.
                                mas_tmp = rd_byte_04.command_read_byte(adr_massiv[i], PortName, 2); //
                                Thread.Sleep(time_04);
                            }
                            catch (ModbusException ex)
                            {
                                Console.WriteLine("Modbus_1: " + ex.Message);
                            }

                            //Если 7-й бит равен "1" то датчик уровня
                            //Если 6-й бит равен "1" то датчик температуры (БИТ 5 равен "0")
                            //Если  6-й и 5-й биты + 00 до 400 то датчик давления

                            if ((mas_tmp[1] >= 0x10) && (mas_tmp[1] < 0x20))                              // Данные для уровня
                            {
                                // The type code is in mas_tmp[1]: 0x10..0x1F level, 0x20..0x2F
                                // temperature, 0x30..0x3F pressure. number_reg is the register count
                                // for the read of massiv_biv2 below, and it also picks which matrix is
                                // stored.
                                number_reg = 41;
                                try
                                {
                                    mas_tmp = rd_byte_04.command_read_byte(adr_massiv[i], PortName, 41);
                                    Thread.Sleep(time_04);
                                }
                                catch(ModbusException ex)
                                {
                                    Console.WriteLine("Ошибка");
                                    Console.WriteLine("Modbus_2: " + ex.Message);
                                }                                
                                //Определения номинальных значений уставок  для найденного БИВ2x (0х04) BIVx3
                                int k = 0;
                                // i1 takes 17, 19 and 21: three register pairs, one per level
                                // setpoint, matching number_point_shift = 3. The last pair uses
                                // registers 21 and 22.
                                for (int i1 = start_point_shift; (i1 < (end_point_shift + 2)); i1 += 2)
                                {
                                    short[] bb = new short[2]; bb[0] = mas_tmp[i1];
                                    bb[1] = mas_tmp[i1 + 1];

                                    double df_d = Convert.ToDouble(conv.arrayInt16_to_string(bb));
                                    df_d = Math.Round(df_d * 1000) / 1000;
                                    // Setpoint texts are keyed by the sensor's Modbus address
                                    // (0..247, hence 248 rows), while the arr_* matrices are keyed
                                    // by hub slot i. AddRow_table_1 looks the text up again by the
                                    // address in column 1.
                                    point_shift[adr_massiv[i], k] = df_d.ToString() + " м";

                                    k += 1;
                                }
                            }
                            else if ((mas_tmp[1] >= 0x20) && (mas_tmp[1] < 0x30))                              // Данные для температуры
                            {
                                number_reg = 84;
                                try
                                {
                                    mas_tmp = rd_byte_04.command_read_byte(adr_massiv[i], PortName, 84);
                                    Thread.Sleep(time_04);
                                }
                                catch (ModbusException ex)
                                {
                                    Console.WriteLine("Modbus_3: " + ex.Message);
                                }                                
                                //Определения номинальных значений уставок температуры для найденного БИВ2x (0х04) BIVx3
                                int k = 0;
                                // i1 runs 20, 22, ..., 82, which is (82 - 20) / 2 + 1 = 32 pairs
                                // and matches number_point_temper. The last pair uses registers 82
                                // and 83 of the 84 requested.
                                for (int i1 = start_point_temper; (i1 < (end_point_temper + 2)); i1 += 2)
                                {
                                    short[] bb = new short[2]; bb[0] = mas_tmp[i1];
                                    bb[1] = mas_tmp[i1 + 1];

                                    double df_d = Convert.ToDouble(conv.arrayInt16_to_string(bb));
                                    df_d = Math.Round(df_d * 1000) / 1000;
                                    point_temper[adr_massiv[i], k] = df_d.ToString() + " C";

                                    k += 1;
                                }
                            }
                            else if ((mas_tmp[1] >= 0x30) && (mas_tmp[1] < 0x40))                              // Данные для давления
                            {
                                number_reg = 16;
                                try
                                {
                                    mas_tmp = rd_byte_04.command_read_byte(adr_massiv[i], PortName, 18);
                                    Thread.Sleep(time_04);
                                }
                                catch (ModbusException ex)
                                {
                                    Console.WriteLine("Modbus_4: " + ex.Message);
                                }
                                //Определения номинальных значений уставок  для найденного БИВ2x (0х04) BIVx3  
                                
                                short[] bb = new short[2];
                                // Pressure has a single setpoint, in registers 16 and 17 of the 18
                                // requested.
                                bb[0] = mas_tmp[16];
                                bb[1] = mas_tmp[17];

                                double df_d = Convert.ToDouble(conv.arrayInt16_to_string(bb));
                                df_d = Math.Round(df_d * 1000) / 1000;
                                point_press[adr_massiv[i]] = df_d.ToString() + " кПа";
                            }

                            ///////////////////////////////
                            try //Полученный  массива 11-14 из массива Input Register (0х04) BIVx3

                            {
                                massiv_biv2 = rd_byte_04.command_read_byte(adr_massiv[i], PortName, number_reg);
                                Thread.Sleep(time_04);
                            }
                            catch (ModbusException ex)
                            {
                                Console.WriteLine("Modbus_5: " + ex.Message);
                            }

                            //Сохранение матрицы PRESS
                            if (number_reg == 16)
                            {
                                for (int g = 0; g < 18; g++)
                                {
                                    arr_press[i, g] = massiv_biv2[g];
                                }
                            }
                            //Сохранение матрицы TEMPER
                            if (number_reg == 84)
                            {
                                for (int g = 0; g < 84; g++)
                                {
                                    arr_temper[i, g] = massiv_biv2[g];
                                }
                            }
                            //Сохранение матрицы SHIFT
                            if (number_reg == 41)
                            {
                                for (int g = 0; g < 41; g++)
                                {
                                    arr_shift[i, g] = massiv_biv2[g];
                                }
                            }
                            
                            //Определения значения 7-го байта для Input Register (0х04) BIVx3 обозначающего датчика уровня или температуры 
                            Array_type[i] = massiv_biv2[1];
                            // Each field is copied out of massiv_biv2 and then zeroed. The
                            // matrices above were filled first, so the zeroing does not alter
                            // arr_press, arr_temper or arr_shift.
                            massiv_biv2[1] = 0;
                            //Определения значения 14-го байта для Input Register (0х04) BIVx3 обозначающего датчика уровня или температуры 
                            Array_hour_mess[i] = massiv_biv2[7];
                            massiv_biv2[7] = 0;
                            Array_minute_mess[i] = massiv_biv2[8];
                            massiv_biv2[8] = 0;
                            Array_second_mess[i] = massiv_biv2[9];
                            massiv_biv2[9] = 0;
                            //Определения значения 1-го байта для Input Register (0х04) BIVx3 обозначающего адреса датчика BIV2x 
                            Array_address_biv2[i] = massiv_biv2[0];
                            massiv_biv2[0] = 0;
                            //Определения значения 2-го байта для Input Register (0х04) BIVx3 обозначающего версии ПО  датчика BIV2x 
                            Array_ver_prog[i] = massiv_biv2[2];
                            massiv_biv2[2] = 0;
                            //Определения значения 3-го  байта для Input Register (0х04) BIVx3 обозначающего статуса  датчика BIV2x 
                            Array_status[i] = massiv_biv2[3];
                            massiv_biv2[3] = 0;
                            // Определения значения 3-го  байта для Input Register (0х04) BIVx3 обозначающего непропущенных соседних записей  датчика BIV2x 
                            Array_sv_error[i] = massiv_biv2[4];
                            massiv_biv2[4] = 0;
                            //Определения значения 3-го  байта для Input Register (0х04) BIVx3 обозначающего статуса батареи датчика BIV2x 
                            Array_bat[i] = massiv_biv2[14];
                            massiv_biv2[14] = 0;                   
                        }
                        try
                        {
                            Thread.Sleep(time_04);
                            // Progress is reported after every slot, empty or not, so the bar
                            // always reaches 30 on the last slot and triggers sql_wr.
                            this.BeginInvoke(new MyDelegate_pb(pr_Bar), new object[] { i });
                        }
                        catch
                        {
                            Console.WriteLine("ОШИБКА 3");
                        }
                    }
                }
                //Обновление основной таблицы по найденным ModBUS адресам 

                if (prep != 1)
                {
                    int N_Table;
                    N_Table = Table.Rows.Count;
                    if (N_Table != 0)
                    {
                        for (int i = N_Table - 1; i >= 0; i--)
                        {
                            if (prep == 1)
                            {
                                break;
                            }
                            // The removals and the AddRow_table_1 calls below are all queued with
                            // BeginInvoke on the UI thread, so every removal runs before the first
                            // add. Removing from the highest index down keeps each queued index
                            // valid when it runs.
                            this.BeginInvoke(new MyDelegate_table_1_remove(Remove_table_1), new object[] { i });
                        }
                    }
                    int row_number = 0;

                    for (int i = 0; i < 31; i++)
                    {
                        if (prep == 1)
                        {
                            break;
                        }
                        if (adr_massiv[i] != 0)
                        {
                            row_number += 1;
                            try
                            {
                                //Определения режимов работы сттаусов поина для различных  датчиков
                                string type_text = "";
                                //массив 1 byte Если 7-й бит =1 то датчик уровня
                                // Если бит6= 1 то датчик температура  при бит5=0
                                // Если бит5= 1 &  бит6= 1 т  то давления

                                if ((Array_type[i] >= 0x10) && (Array_type[i] < 0x20))
                                {
                                    // These type strings must match the texts tested in
                                    // Table_CellDoubleClick and AddRow_table_1. Changing one stops
                                    // the setup form from opening and the data cell from being
                                    // filled. A code outside 0x10..0x3F leaves the type cell
                                    // empty.
                                    type_text = "Датчик уровня";
                                    type_sensor = 2;
                                }

                                else if ((Array_type[i] >= 0x20) && (Array_type[i] < 0x30))
                                {
                                    type_text = "Датчик температуры";
                                    type_sensor = 3;
                                }

                                else if ((Array_type[i] >= 0x30) && (Array_type[i] < 0x40))
                                {
                                    type_text = "Датчик давления";
                                    type_sensor = 1;
                                }

                                string status_text = "";
                                // Only the low two bits count: 0 or 1 means no session, 2
                                // registered, 3 session held. For example 0x0E & 3 = 2 gives
                                // "Зарегистрирован".
                                if ((Array_status[i] & 3) < 2)
                                {
                                    status_text = "Сеанс связи не состоялся";
                                }
                                else if ((Array_status[i] & 3) == 2)
                                {
                                    status_text = "Зарегистрирован";
                                }
                                else if ((Array_status[i] & 3) == 3)
                                {
                                    status_text = "Сеанс состоялся";
                                }

                                string sv_error_text = Array_sv_error[i].ToString();

                                string bat_text = Array_bat[i].ToString();


                                //Заполнение других столбцов таблци основного окна программы по найденным ModBUS адресам                   
                                this.BeginInvoke(new MyDelegate_table_1(AddRow_table_1), new object[] {  row_number.ToString(),
                                                                                                         adr_massiv[i].ToString(),
                                                                                                         type_text,
                                                                                                         Array_hour_mess[i].ToString("D2") + " : " + Array_minute_mess[i].ToString("D2") + " : " + Array_second_mess[i].ToString("D2"),
                                                                                                         "",
                                                                                                         status_text,
                                                                                                         row_number,
                                                                                                         sv_error_text,
                                                                                                         bat_text
                                });
                            }
                            catch
                            {
                                Console.WriteLine("ОШИБКА 1");
                            }


                        }
                    }
                }
                            

                if (prep == 1)
                {
                    t.Join();
                    this.BeginInvoke(new MyDelegate_timer(Stop_time));
                }


            }

            catch (Exception exx)
            {
                Console.WriteLine("Processing failed: " + exx.Message);
            }
            t.Join();
            try
            {
                this.BeginInvoke(new MyDelegate_timer(Start_time));
            }
            catch
            {
                Console.WriteLine("ОШИБКА 2");
            }

        }
        

        public delegate void MyDelegate_timer();
        /// <summary>
        /// Called through BeginInvoke so the Forms timer is touched only on the UI thread.
        /// </summary>
        public void Stop_time() //Стоп таймера регулярного обновления таблицы адресов ModBUS
        {
            timer_mobus.Dispose();
            timer_mobus.Stop();
        }

        /// <summary>
        /// Restores the 1000 ms interval and restarts polling. Every Modbus_1 cycle queues this at
        /// its end.
        /// </summary>
        public void Start_time()  // Старт таймера регулярного обновления таблицы адресов ModBUS
        {
            timer_mobus.Enabled = true;
            timer_mobus.Interval = 1000;
            timer_mobus.Start();
        }
        
        public delegate void MyDelegate_pb(int x); // Индекс связанной с этим делегатом 

        private void pr_Bar(int x)  // Функция по опрежелению динамического прогрессбара. Выводим из New Thread
        //ывод в основной поток (Main Thread)
        {
            if (prep == 0)
            {
                lab_find.Location = new Point(660, 691);
                lab_find.Text = "Опрос BIV3 и BIV2";
                progressBar1.Maximum = 34;
                cmd_progressbar_1(x);
            }
            else
            {
                progressBar1.Value = 0;
            }
        }
        //////////////////////////
        private void pr_Bar_port(int x)  // Функция по опрежелению динамического прогрессбара. Выводим из New Thread
        //ывод в основной поток (Main Thread)
        {                        
                cmd_progressbar(x);            
        }

        public delegate void MyDelegate_table_1(string number, string adres, string type_sens, string time, string data, string status, int n, string sv_err, string bat); // Индекс связанной с этим делегатом 
        private void AddRow_table_1(string number, string adres, string type_sens, string time, string data, string status, int n, string sv_err, string bat) // добавление значений в таблицу 
        {
            Table.Rows.Add(number, adres, type_sens, time, data, status, sv_err, bat);
            if (type_sens == "Датчик давления")
            {
                // The row index is number - 1 because rows are appended to an emptied table in
                // order 1..row_number, so the row just added sits there.
                Table.Rows[Convert.ToInt16(number) - 1].Cells[4].Value = point_press[Convert.ToInt16(adres)];
                Table.Rows[Convert.ToInt16(number) - 1].Cells[4].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            else
                if (type_sens == "Датчик температуры")
            {
                DataGridViewComboBoxCell c1 = new DataGridViewComboBoxCell();
                // Cell 4 becomes a combo box that lists all 32 temperature setpoints of this
                // address.
                Table.Rows[Convert.ToInt16(number) - 1].Cells[4] = c1;
                // Mono inserts a cell set by index instead of replacing it: drop the old one.
                if (Table.Rows[Convert.ToInt16(number) - 1].Cells.Count > Table.ColumnCount) Table.Rows[Convert.ToInt16(number) - 1].Cells.RemoveAt(5);

                for (int i = 1; i < number_point_temper + 1; i++)
                {
                    string pp = "Точка - " + i.ToString() + "     " + point_temper[Convert.ToInt16(adres), i - 1];

                    c1.Items.Add(pp);
                }
                // The value is built from the same text as the first item, so it matches an entry
                // of Items.
                c1.Value = "Точка - 1     " + point_temper[Convert.ToInt16(adres), 0];// Обновленйи текущей точки уставки температуры
            }
            else
                if (type_sens == "Датчик уровня")
            {
                DataGridViewComboBoxCell c1 = new DataGridViewComboBoxCell();
                Table.Rows[Convert.ToInt16(number) - 1].Cells[4] = c1;
                // Mono inserts a cell set by index instead of replacing it: drop the old one.
                if (Table.Rows[Convert.ToInt16(number) - 1].Cells.Count > Table.ColumnCount) Table.Rows[Convert.ToInt16(number) - 1].Cells.RemoveAt(5);

                for (int i = 1; i < number_point_shift + 1; i++)
                {
                    string pp = "Точка - " + i.ToString() + "     " + point_shift[Convert.ToInt16(adres), i - 1];
                    c1.Items.Add(pp);
                }
                c1.Value = "Точка - 1     " + point_shift[Convert.ToInt16(adres), 0];

            }

        }

        public delegate void MyDelegate_table_1_remove(int num); // Индекс связанной с этим делегатом 
        public void Remove_table_1(int num)  // Удаление из таблици
        {
            Table.Rows.RemoveAt(num);
        }
        private bool cmd_progressbar(int x)
        {
            bool tmp = false;
            try
            {
                this.Invoke(new ThreadStart(() =>
                        {
                            progressBar1.Visible = true;
                            lab_find.Visible = true;
                            try
                            {
                                // A Value above Maximum throws ArgumentOutOfRangeException; the
                                // empty catch keeps the last valid value so an overshoot does not
                                // stop the rest of the update.
                                progressBar1.Value = (x + open_ports);
                            }
                            catch
                            {

                            }
                            // Completion test. x, the scan_step passed in, counts the 245 addresses
                            // (1..245) of each scanned port and open_ports adds one per open port, so
                            // with two open ports 2*245 + 2 = 492 = 246*2 and the bar is full. The
                            // x = 0 below resets only the parameter; of the counters only
                            // closed_ports is reset here, so closed_ports keeps counting unopenable
                            // ports across searches until a scan completes.
                            if (progressBar1.Value == max_address * (ports.Length - closed_ports))
                            {
                                closed_ports = 0;
                                x = 0;
                                progressBar1.Value = 0;
                                new_message_find = new Message_find();
                                new_message_find.Show();
                            }
                        }
                ));
            }
            catch
            {
                Console.WriteLine("ОШИБКА 3");

            }
            return tmp;
        }

        private bool cmd_progressbar_1(int x)
        {
            bool tmp = false;
            try
            {
                this.Invoke(new ThreadStart(() =>
                        {
                            progressBar1.Visible = true;
                            lab_find.Visible = true;
                            progressBar1.Value = x;
                            // pr_Bar passes the hub slot index 0..30 of the current poll and sets
                            // Maximum to 34, so reaching 30 means the last slot was handled. The
                            // database write therefore runs once per full poll pass, here on the
                            // UI thread.
                            if ((progressBar1.Value >= 30))
                            {
                                x = 0;
                                progressBar1.Value = 0;
                                flag_sql = 1;
                                sql_wr();
                                but_result.Enabled = true;
                                Save_adr_search.Enabled = true;
                            }

                        }
                ));
            }
            catch (Exception ef)
            {
                Console.WriteLine("Processing failed: " + ef.Message);
                Console.WriteLine("ОШИБКА 5");
            }
            return tmp;
        }
        #endregion
        #region COM порты
        //////////////////////////////////////////////////////
        /*
                                    COM  порты
        */
        //////////////////////////////////////////////////////

        private void ID_select_Click(object sender, EventArgs e)
        {
            ID_select.SelectedItem = -1;
            ID_select.Text = "ModBus ID";
            ID_select.EndUpdate();

        }  //ContextMenuStrip при нажатии стирать выделенный итемm


        private void ID_select_SelectedIndexChanged(object sender, EventArgs e)
        {
            int rowCount1;
            rowCount1 = Table.Rows.Count;
            if (rowCount1 != 0)
            {
                for (int i = rowCount1 - 1; i >= 0; i--)
                {
                    this.BeginInvoke(new MyDelegate_table_1_remove(Remove_table_1), new object[] { i });
                }
            }

            // BeginUpdate is paired with the EndUpdate calls in ID_select_Click and sql_wr.
            ID_select.BeginUpdate();
            text_address.Text = ID_select.SelectedItem.ToString();
            id_biv3 = ID_select.SelectedItem.ToString();
        }
        /// <summary>
        /// Typing is suppressed so only listed addresses can be chosen.
        /// </summary>
        private void ID_select_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
        }
        private void text_address_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits, '.' and control keys such as Backspace are accepted; all other keys are
            // dropped.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
        }
        #endregion

        private void but_result_Click(object sender, EventArgs e)
        {
            newForm_reports = new Reports();
            x_loc = this.Location.X;
            y_loc = this.Location.Y;
            this.Hide();
            newForm_reports.Show();
        }

        private void Main_Window_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }

        private void Exit_menu_Click(object sender, EventArgs e)
        {
            //полный выход
            timer_mobus.Stop();
            timer_mobus.Enabled = false;
            Close();
            Dispose();
            Application.Exit();
        }

        /// <summary>
        /// Writes to the database only what changed since the last call: the hub array (kind 1),
        /// then each slot's pressure (3), temperature (4) and level (5) registers. Polling is
        /// paused with prep = 1 for the duration and resumed at the end.
        /// </summary>
        private void sql_wr()  // Функция записи адресов и считанных значений с  устройств в базу SQLite
        {
            // Setting prep first makes a poll cycle still running stop at its next check.
            Program.f1.prep = 1;
            Program.f1.timer_mobus.Stop();
            Program.f1.timer_mobus.Enabled = false;
            Program.f1.timer_mobus.Dispose();
            Program.f1.t.Join();
            SQLITE basa = new SQLITE();

            // isEqual still holds the hub-array comparison made in Modbus_1. The per-slot
            // comparisons below overwrite it, so this test must come first.
            if (!isEqual)
            {
                basa.write_massiv(1, massiv_biv3, current_date, current_time, text_address.Text);
            }
            //Переписать matrix
            short[] press = new short[84];
            short[] press_copy = new short[84];
            // Buffers are 84 long for every kind. For pressure only the first 18 entries are
            // filled, and the other 66 stay zero when written.
            for (int j = 0; j < 31; j++)
            {
                //Выделения одномерного массива из матрицы для сравнения
                for (int i = 0; i < 18; i++)
                {
                    press[i] = arr_press[j, i];
                    press_copy[i] = arr_press_copy[j, i];
                }
                //Сравнение текущего массива с  предыдуиим
                isEqual = press.SequenceEqual(press_copy);

                if (!isEqual)
                {
                    // A zero first register, which holds the sensor address, marks an empty slot
                    // that is not written.
                    if (arr_press[j, 0] != 0)
                    {
                        basa.write_massiv(3, press, current_date, current_time, text_address.Text);
                    }

                }
            }
            //Переписать matrix копию
            for (int j = 0; j < 31; j++)
            {
                // The copy is refreshed only after all slots were compared, so the next call
                // compares against this pass.
                for (int i = 0; i < 18; i++)
                {
                    arr_press_copy[j, i] = arr_press[j, i];
                }
            }
            //Переписать matrix
            short[] temper = new short[84];
            short[] temper_copy = new short[84];
            for (int j = 0; j < 31; j++)
            {
                //Выделения одномерного массива из матрицы для сравнения
                for (int i = 0; i < 84; i++)
                {
                    temper[i] = arr_temper[j, i];
                    temper_copy[i] = arr_temper_copy[j, i];
                }
                //Сравнение текущего массива с  предыдуиим
                isEqual = temper.SequenceEqual(temper_copy);

                if (!isEqual)
                {
                    if (arr_temper[j, 0] != 0)
                    {
                        basa.write_massiv(4, temper, current_date, current_time, text_address.Text);
                    }
                }
              
            }

            //Переписать matrix_2 копию
            for (int j = 0; j < 31; j++)
            {
                for (int i = 0; i < 84; i++)
                {
                    arr_temper_copy[j, i] = arr_temper[j, i];
                }
            }

            //Переписать matrix_2
            short[] shift = new short[84];
            short[] shift_copy = new short[84];
            // For level only 41 of the 84 entries are filled; the other 43 stay zero.
            for (int j = 0; j < 31; j++)
            {
                //Выделения одномерного массива из матрицы для сравнения
                for (int i = 0; i < 41; i++)
                {
                    shift[i] = arr_shift[j, i];
                    shift_copy[i] = arr_shift_copy[j, i];
                }
                //Сравнение текущего массива с  предыдуиим
                isEqual = shift.SequenceEqual(shift_copy);

                if (!isEqual)
                {
                    if (arr_shift[j, 0] != 0)
                    {
                        basa.write_massiv(5, shift, current_date, current_time, text_address.Text);
                    }
                }
                
            }

            //Переписать matrix копию
            for (int j = 0; j < 31; j++)
            {
                for (int i = 0; i < 41; i++)
                {
                    arr_shift_copy[j, i] = arr_shift[j, i];
                }
            }

            Program.f1.prep = 0;
            Program.f1.timer_mobus.Start();
            Program.f1.timer_mobus.Enabled = true;
            Program.f1.ID_select.Text = "ModBus ID";
            Program.f1.ID_select.EndUpdate();
            Program.f1.Show();
        }

        /// <summary>
        /// Resets search state and starts a full scan with type_search 0. prep = 1 makes a running
        /// poll stop at its next check, and the 1 s sleep comes before the abort and the new scan.
        /// </summary>
        private void New_search_MouseUp(object sender, MouseEventArgs e)
        {
            start_hand = 0;
            type_search = 0;
            del_base = 0;
            prep = 1;
            //Перексывавем основные таблицы           
            int rowCount;
            rowCount = Table.Rows.Count;
            if (rowCount != 0)
            {
                for (int i = rowCount - 1; i >= 0; i--)
                {
                    this.BeginInvoke(new MyDelegate_table_1_remove(Remove_table_1), new object[] { i });
                }
            }
            timer_mobus.Dispose();
            timer_mobus.Stop();
            Thread.Sleep(1000);                    
            lab_find.Text = "Поиск";
            lab_find.Location = new Point(729, 691);
            but_setting.Enabled = false;
            text_address.Text = "";
            text_address.Enabled = false;
            end_search = 0;
            Program.f1.stop_sreem = false;
            port_name.Visible = false;
            scan_step = 0;
            number = 0;
            open_ports = 0;            
            progressBar1.Value = 0;
            port_select.Items.Clear();
            ID_select.Items.Clear();
            Status_tool.Items.Clear();
            Status_tool.Items.Add("Зарегистрированные порты ModBus :"); // Найденые COM - порты
            // Find_COM replaces this with 246 per open port.
            progressBar1.Maximum = 96;
            timer_mobus.Stop();
            if (t != null)
            {
                // Ends a previous search thread that is still running; Thread.Abort is supported
                // on .NET Framework.
                t.Abort();
            }
            Find_COM(); // Ставим метки флаги
            progressBar1.Visible = false;
            lab_find.Visible = false;
            ID_select.Visible = false;
            Text_port.Visible = false;
        }

        /// <summary>
        /// type_search 1 takes the addresses from the saved BASE_ADR table instead of querying the
        /// bus.
        /// </summary>
        private void Save_adr_search_MouseUp(object sender, MouseEventArgs e)
        {
            start_hand = 0;
            Base.Enabled = true;
            but_result.Enabled = false;
            prep = 1;
            timer_mobus.Stop();
            timer_mobus.Enabled = false;
            type_search = 1;            
            port_name.Visible = true;
            Text_port.Visible = true;
            Thread.Sleep(1000);
            Find_COM();
        }

        public void Manual_adr_MouseUp(object sender, MouseEventArgs e)
        {
            type_search = 2;            
            port_name.Visible = true;
            Text_port.Visible = true;
            Find_COM();
        }

        private void просмотрСправкиToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, "BIV3.chm");
        }

        private void оПрограммеToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form Programm_info = new Programm_info();
            type_screen = 2;
            Programm_info.Show();
        }

        private void DelBaseMenuItem_Click(object sender, EventArgs e)
        {
            Form delete_win  = new Delete_base();
            delete_win.Show();
        }

        /// <summary>
        /// Marshals onto the UI thread with Invoke, so worker threads can call it. It clears the
        /// table and hides the polling indicators before showing Port_disconnect.
        /// </summary>
        public void message_com()
        {
            this.Invoke(new ThreadStart(() =>
            {
                int rowCount;
                rowCount = Table.Rows.Count;
                if (rowCount != 0)
                {
                    for (int i = rowCount - 1; i >= 0; i--)
                    {
                        this.BeginInvoke(new MyDelegate_table_1_remove(Remove_table_1), new Object[] { i });
                    }
                }

                progressBar1.Value = 0;

                progressBar1.Visible = false;
                lab_find.Visible = false;
                radioBut.Visible = false;
                but_setting.Enabled = false;
                but_result.Enabled = false;

                Port_disconnect pc_1 = new Port_disconnect();
                pc_1.Show();

            }
                ));
        }

        private void HandInput_MouseUp(object sender, MouseEventArgs e)
        {
            Form hm = new Handmade();
            this.Invoke(new ThreadStart(() =>
            {
                hm.Show();

            })
                );
        }

        #region Элементы формы
        private IContainer components;
        private GroupBox groupBox1;
        private Label lab_time;
        private Button but_close;
        private System.Windows.Forms.Timer timer_DateTime;
        public StatusStrip Status_tool;
        public System.Windows.Forms.Timer timer_mobus;
        public ProgressBar progressBar1;
        public Label lab_find;
        public TextBox text_address;
        public ToolStripStatusLabel tool_portname;
        public Button but_setting;
        public Button but_result;
        public System.Windows.Forms.Timer timer1;
        public DataGridView Table;
        public RadioButton radioBut;
        public ToolStripMenuItem tool_search;
        public ToolStripMenuItem New_search;
        public ToolStripMenuItem Save_adr_search;
        private ToolStripMenuItem HandInput;
        public ToolStripMenuItem port_name;
        public ToolStripComboBox port_select;
        public ToolStripTextBox Text_port;
        public ToolStripComboBox ID_select;
        private ToolStripMenuItem help_menu;
        private ToolStripMenuItem просмотрСправкиToolStripMenuItem;
        private ToolStripMenuItem оПрограммеToolStripMenuItem;
        private ToolStripMenuItem Base;
        private ToolStripMenuItem DelBaseMenuItem;
        private ToolStripMenuItem Exit_menu;
        private MenuStrip menu;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// timer_mobus is created disabled with a 1000 ms interval; Start_time and sql_wr start it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            groupBox1 = new GroupBox();
            but_close = new Button();
            but_result = new Button();
            lab_time = new Label();
            text_address = new TextBox();
            but_setting = new Button();
            Status_tool = new StatusStrip();
            tool_portname = new ToolStripStatusLabel();
            Table = new DataGridView();
            timer_DateTime = new System.Windows.Forms.Timer(components);
            timer_mobus = new System.Windows.Forms.Timer(components);
            progressBar1 = new ProgressBar();
            lab_find = new Label();
            timer1 = new System.Windows.Forms.Timer(components);
            radioBut = new RadioButton();
            tool_search = new ToolStripMenuItem();
            New_search = new ToolStripMenuItem();
            Save_adr_search = new ToolStripMenuItem();
            HandInput = new ToolStripMenuItem();
            port_name = new ToolStripMenuItem();
            port_select = new ToolStripComboBox();
            Text_port = new ToolStripTextBox();
            ID_select = new ToolStripComboBox();
            help_menu = new ToolStripMenuItem();
            просмотрСправкиToolStripMenuItem = new ToolStripMenuItem();
            оПрограммеToolStripMenuItem = new ToolStripMenuItem();
            Base = new ToolStripMenuItem();
            DelBaseMenuItem = new ToolStripMenuItem();
            Exit_menu = new ToolStripMenuItem();
            menu = new MenuStrip();
            groupBox1.SuspendLayout();
            Status_tool.SuspendLayout();
            ((ISupportInitialize)Table).BeginInit();
            menu.SuspendLayout();
            this.SuspendLayout();
            // groupBox1
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBox1.BackColor = Color.WhiteSmoke;
            groupBox1.Controls.Add(but_close);
            groupBox1.Controls.Add(but_result);
            groupBox1.Controls.Add(lab_time);
            groupBox1.Controls.Add(text_address);
            groupBox1.Controls.Add(but_setting);
            groupBox1.Location = new Point(13, 29);
            groupBox1.Margin = new Padding(4);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(4);
            groupBox1.Size = new Size(1004, 73);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // but_close
            but_close.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            but_close.Location = new Point(805, 24);
            but_close.Name = "but_close";
            but_close.Size = new Size(175, 35);
            but_close.TabIndex = 4;
            but_close.Text = "Выход";
            but_close.UseVisualStyleBackColor = true;
            but_close.Click += new EventHandler(but_close_Click);
            // but_result
            but_result.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            but_result.Location = new Point(528, 24);
            but_result.Name = "but_result";
            but_result.Size = new Size(230, 35);
            but_result.TabIndex = 3;
            but_result.Text = "Сформировать отчет";
            but_result.UseVisualStyleBackColor = true;
            but_result.Click += new EventHandler(but_result_Click);
            // lab_time
            lab_time.BorderStyle = BorderStyle.Fixed3D;
            lab_time.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lab_time.Location = new Point(297, 27);
            lab_time.Name = "lab_time";
            lab_time.Size = new Size(210, 29);
            lab_time.TabIndex = 2;
            lab_time.TextAlign = ContentAlignment.MiddleCenter;
            // text_address
            text_address.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            text_address.Location = new Point(155, 28);
            text_address.Margin = new Padding(4);
            text_address.MaximumSize = new Size(125, 29);
            text_address.MaxLength = 6;
            text_address.MinimumSize = new Size(125, 29);
            text_address.Multiline = true;
            text_address.Name = "text_address";
            text_address.ReadOnly = true;
            text_address.Size = new Size(125, 29);
            text_address.TabIndex = 1;
            text_address.TextAlign = HorizontalAlignment.Center;
            text_address.KeyPress += new KeyPressEventHandler(text_address_KeyPress);
            // but_setting
            but_setting.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            but_setting.Location = new Point(8, 24);
            but_setting.Margin = new Padding(4);
            but_setting.Name = "but_setting";
            but_setting.Size = new Size(125, 35);
            but_setting.TabIndex = 0;
            but_setting.Text = "БИВ3";
            but_setting.UseVisualStyleBackColor = true;
            but_setting.Click += new EventHandler(but_setting_Click);
            // Status_tool
            Status_tool.Items.AddRange(new ToolStripItem[] { tool_portname });
            Status_tool.Location = new Point(0, 688);
            Status_tool.Name = "Status_tool";
            Status_tool.Size = new Size(1033, 22);
            Status_tool.TabIndex = 2;
            // tool_portname
            tool_portname.Font = new Font("Segoe UI", 9F);
            tool_portname.Name = "tool_portname";
            tool_portname.Size = new Size(216, 17);
            tool_portname.Text = "Зарегистрированные порты ModBus :";
            // Table
            Table.AllowUserToDeleteRows = false;
            Table.AllowUserToResizeRows = false;
            Table.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Table.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            Table.Location = new Point(16, 109);
            Table.MultiSelect = false;
            Table.Name = "Table";
            Table.RightToLeft = RightToLeft.No;
            Table.RowHeadersVisible = false;
            Table.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Table.Size = new Size(1005, 565);
            Table.TabIndex = 0;
            Table.CellDoubleClick += new DataGridViewCellEventHandler(Table_CellDoubleClick);
            // timer_DateTime
            timer_DateTime.Enabled = true;
            timer_DateTime.Interval = 1000;
            // timer_mobus
            timer_mobus.Interval = 1000;
            timer_mobus.Tick += new EventHandler(timer_mobus_Tick);
            // progressBar1
            progressBar1.Anchor = AnchorStyles.None;
            progressBar1.Location = new Point(776, 688);
            progressBar1.Maximum = 32;
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(217, 22);
            progressBar1.Step = 1;
            progressBar1.Style = ProgressBarStyle.Continuous;
            progressBar1.TabIndex = 4;
            // lab_find
            lab_find.AutoSize = true;
            lab_find.BackColor = SystemColors.ButtonHighlight;
            lab_find.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lab_find.Location = new Point(729, 691);
            lab_find.Name = "lab_find";
            lab_find.Size = new Size(42, 15);
            lab_find.TabIndex = 5;
            lab_find.Text = "Поиск";
            lab_find.TextAlign = ContentAlignment.TopCenter;
            // timer1
            timer1.Interval = 1000;
            // radioBut
            radioBut.AutoSize = true;
            radioBut.BackColor = SystemColors.ButtonHighlight;
            radioBut.ForeColor = SystemColors.ControlText;
            radioBut.Location = new Point(903, 7);
            radioBut.Name = "radioBut";
            radioBut.Size = new Size(82, 22);
            radioBut.TabIndex = 6;
            radioBut.TabStop = true;
            radioBut.Text = "ModBus";
            radioBut.UseVisualStyleBackColor = false;
            radioBut.Visible = false;
            // tool_search
            tool_search.DropDownItems.AddRange(new ToolStripItem[] { New_search, Save_adr_search, HandInput });
            tool_search.Name = "tool_search";
            tool_search.Size = new Size(170, 29);
            tool_search.Text = "Поиск ModBus устройств";
            tool_search.ToolTipText = "Поиск доступных устройств";
            // New_search
            New_search.Name = "New_search";
            New_search.Size = new Size(208, 22);
            New_search.Text = "Новый поиск адресов";
            New_search.ToolTipText = "Новый поиск доступных ModBus устройств";
            New_search.MouseUp += new MouseEventHandler(New_search_MouseUp);
            // Save_adr_search
            Save_adr_search.Name = "Save_adr_search";
            Save_adr_search.Size = new Size(208, 22);
            Save_adr_search.Text = "Сохраненные адреса";
            Save_adr_search.ToolTipText = "Поиск ModBus устройств из сохраненных в базе  данных";
            Save_adr_search.MouseUp += new MouseEventHandler(Save_adr_search_MouseUp);
            // HandInput
            HandInput.Name = "HandInput";
            HandInput.Size = new Size(208, 22);
            HandInput.Text = "Ручной ввод";
            HandInput.MouseUp += new MouseEventHandler(HandInput_MouseUp);
            // port_name
            port_name.DropDownItems.AddRange(new ToolStripItem[] { port_select });
            port_name.Name = "port_name";
            port_name.Size = new Size(133, 29);
            port_name.Text = "Выбор COM порта";
            port_name.ToolTipText = "Выбор ткущего Com-порта из доступных";
            // port_select
            port_select.Name = "port_select";
            port_select.Size = new Size(121, 23);
            port_select.SelectedIndexChanged += new EventHandler(port_select_SelectedIndexChanged);
            // Text_port
            Text_port.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 204);
            Text_port.Name = "Text_port";
            Text_port.ReadOnly = true;
            Text_port.Size = new Size(100, 29);
            Text_port.TextBoxTextAlign = HorizontalAlignment.Center;
            Text_port.ToolTipText = "Текущий рабочий COM порт";
            // ID_select
            ID_select.FlatStyle = FlatStyle.Standard;
            ID_select.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            ID_select.Name = "ID_select";
            ID_select.Size = new Size(121, 29);
            ID_select.Sorted = true;
            ID_select.ToolTipText = "Выбор БИВ3 (по адресу)";
            ID_select.SelectedIndexChanged += new EventHandler(ID_select_SelectedIndexChanged);
            ID_select.KeyDown += new KeyEventHandler(ID_select_KeyDown);
            ID_select.Click += new EventHandler(ID_select_Click);
            // help_menu
            help_menu.DropDownItems.AddRange(new ToolStripItem[] { просмотрСправкиToolStripMenuItem, оПрограммеToolStripMenuItem });
            help_menu.Name = "help_menu";
            help_menu.Size = new Size(70, 29);
            help_menu.Text = "Справка";
            help_menu.ToolTipText = "Справка о программе";
            // просмотрСправкиToolStripMenuItem
            просмотрСправкиToolStripMenuItem.Name = "просмотрСправкиToolStripMenuItem";
            просмотрСправкиToolStripMenuItem.Size = new Size(270, 22);
            просмотрСправкиToolStripMenuItem.Text = "Просмотр справки";
            просмотрСправкиToolStripMenuItem.Click += new EventHandler(просмотрСправкиToolStripMenuItem_Click);
            // оПрограммеToolStripMenuItem
            оПрограммеToolStripMenuItem.Name = "оПрограммеToolStripMenuItem";
            оПрограммеToolStripMenuItem.Size = new Size(270, 22);
            оПрограммеToolStripMenuItem.Text = "О программе БИВ-RF ТерминаЛ";
            оПрограммеToolStripMenuItem.Click += new EventHandler(оПрограммеToolStripMenuItem_Click);
            // Base
            Base.DropDownItems.AddRange(new ToolStripItem[] { DelBaseMenuItem });
            Base.Enabled = false;
            Base.Name = "Base";
            Base.Size = new Size(94, 29);
            Base.Text = "База данных";
            // DelBaseMenuItem
            DelBaseMenuItem.Name = "DelBaseMenuItem";
            DelBaseMenuItem.Size = new Size(166, 22);
            DelBaseMenuItem.Text = "Удаление базы";
            DelBaseMenuItem.Click += new EventHandler(DelBaseMenuItem_Click);
            // Exit_menu
            Exit_menu.Name = "Exit_menu";
            Exit_menu.Size = new Size(57, 29);
            Exit_menu.Text = "Выход";
            Exit_menu.ToolTipText = "Выход из программы";
            Exit_menu.Click += new EventHandler(Exit_menu_Click);
            // menu
            menu.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            menu.Items.AddRange(new ToolStripItem[] { tool_search, port_name, Text_port, ID_select, help_menu, Base, Exit_menu });
            menu.Location = new Point(0, 0);
            menu.Name = "menu";
            menu.ShowItemToolTips = true;
            menu.Size = new Size(1033, 33);
            menu.TabIndex = 3;
            menu.Text = "menuStrip1";
            // Main_Window
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Cornsilk;
            this.ClientSize = new Size(1033, 710);
            this.Controls.Add(radioBut);
            this.Controls.Add(lab_find);
            this.Controls.Add(progressBar1);
            this.Controls.Add(Table);
            this.Controls.Add(Status_tool);
            this.Controls.Add(menu);
            this.Controls.Add(groupBox1);
            this.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            this.HelpButton = true;
            this.MainMenuStrip = menu;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(1049, 748);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(1049, 748);
            this.Name = "Main_Window";
            this.Text = "БИВ-RF Терминал";
            this.HelpButtonClicked += new CancelEventHandler(Main_Window_HelpButtonClicked);
            this.FormClosed += new FormClosedEventHandler(Main_Window_FormClosed);
            this.Load += new EventHandler(Main_Window_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            Status_tool.ResumeLayout(false);
            Status_tool.PerformLayout();
            ((ISupportInitialize)Table).EndInit();
            menu.ResumeLayout(false);
            menu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
