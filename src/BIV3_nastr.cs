/*
 * A settings window for a BIV3 unit reached over ModBus by an ID string. start_biv3 pauses the
 * main form's polling, fills an array with command_read and shows its version, time, date and
 * counter fields, then reads a 44-word table for the sensor count. timer1 re-reads the same array
 * every second and rewrites the boxes. The edit handlers parse each two-digit box back into that
 * array. The save and sync actions send the array through ModBus_write_10. The ticks and handlers
 * rely on MB, read_tab2 and the array that start_biv3 sets, and every way out restores the main
 * form's polling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BIV
{
    public class BIV3_nastr : Form
    {
        private ModBus_read_04 MB;
        private ModBus_ReadAO_03 read_tab2;
        public string id_str;
        short[] sd;
        private Message_save mes_save;
        /// <summary>
        /// Counts timer1 ticks since the last reset; values 1 and 2 trigger the table re-read in
        /// timer1_Tick. Both save and exit set it back to 0.
        /// </summary>
        public int povtor = 0;

        /// <summary>
        /// timer2 advances it once a second and stops itself at 10; saving and changing the sensor
        /// count set it back to 0.
        /// </summary>
        private int time_open;//счетчик времени открытия окна на предмет таймаута
        /// <summary>
        /// Holds the same ID that start_biv3 receives, and every tick reads with it.
        /// </summary>
        string ID_timer = "";//глобальная переменная ID (адреса чтения)    
        /// <summary>
        /// The 44 matches the word count passed to command_read_AO, whose result replaces this
        /// array; element 5 is taken as the sensor count.
        /// </summary>
        short[] tab2 = new short[44];// таблица дополнительных адресов БИВ3

        #region Основное управление

        /// <summary>
        /// InitializeComponent creates both timers already enabled, so ticks can arrive as soon as
        /// the message loop runs.
        /// </summary>
        public BIV3_nastr()
        {
            InitializeComponent();//Инициализация 
            Program.biv3_setup = this;
        }

        /// <summary>Начало запуск окна БИВ3</summary>
        public void start_biv3(string ID)
        {
            timer1.Start();
            Program.f1.prep = 1;
            // The main form's polling timer is stopped and disposed, then Join blocks the UI
            // thread until that form's thread t ends, so its traffic does not overlap the reads
            // below.
            Program.f1.timer_mobus.Stop();
            Program.f1.timer_mobus.Enabled = false;
            Program.f1.timer_mobus.Dispose();
            Program.f1.t.Join();

            MB = new ModBus_read_04();
            read_tab2 = new ModBus_ReadAO_03();

            box_address_biv3.Text = ID;
            ID_timer = ID;
            id_str = ID;

            //считывание времени ПК
            box_time_pk.Text = DateTime.Now.ToLongTimeString();

            //чтение конфигурации БИВ3
            sd = MB.command_read(ID);

            // The custom format places digits from the right, so 1203 gives "1-2-03", and the
            // Replace turns it into "1.2.03".
            string version = String.Format("{0:#-#-##}", sd[0]);
            version = version.Replace("-", ".");
            text_ver.Text = version;

            // D2 pads to two digits, so 5 becomes "05". That fills the "00" mask, and each
            // TextChanged handler then stores the value back into the same array slot.
            maskedTextBox_hour.Text = sd[6].ToString("D2");
            maskedTextBox_min.Text = sd[7].ToString("D2");
            maskedTextBox_sec.Text = sd[8].ToString("D2");

            maskedTextBox_day.Text = sd[9].ToString("D2");
            maskedTextBox_mon.Text = sd[10].ToString("D2");
            maskedTextBox_year.Text = sd[11].ToString("D2");

            txt_propusk.Text = sd[4].ToString();

            //чтение дополнительной конфигурации БИВ3
            tab2 = read_tab2.command_read_AO(id_str, 44, Program.f1.Text_port.Text);
            //чтение информации о кол-ве датчиков
            if (tab2[5] >= 7)
                numericUpDown1.Value = tab2[5];
        }

        /// <summary>Сохранение настроек</summary>
        private void but_save_biv3_Click(object sender, EventArgs e)
        {
            time_open = 0;
            povtor = 0;//сброс счетчика обновления времени
            Program.f1.type_screen = 1;//запрет старта таймера
            // Stopping timer1 keeps a tick from replacing the array, and the sensor count set into
            // it, while the write is built and sent.
            timer1.Stop();
            System.Threading.Thread.Sleep(200);
            sd[5] = Convert.ToInt16(numericUpDown1.Value);//кол-во датчиков
            ModBus_write_10 wt = new ModBus_write_10();
            wt.command_write_multi(id_str, sd, 5);
            timer1.Start();

            //Вывод окна времени и даты
            Invoke(new System.Threading.ThreadStart(() =>
            {
                mes_save = new Message_save();
                mes_save.Show();
            }));
        }

        /// <summary>Загрузка окна</summary>
        private void BIV3_nastr_Load(object sender, EventArgs e)
        {
            // Places the window at the x_loc and y_loc of the main form and starts the timer2
            // count.
            Location = new System.Drawing.Point(Program.f1.x_loc, Program.f1.y_loc);
            timer2.Start();
        }

        /// <summary>Закрытие окна</summary>
        private void BIV3_nastr_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Restores the main form's polling that start_biv3 paused, as the Exit button does, so
            // the window's close box returns to polling too.
            Program.f1.flag_port = 0;
            Program.f1.prep = 0;
            Program.f1.timer_mobus.Start();
            Program.f1.Show();
        }

        /// <summary>Выход из окна БИВ3</summary>
        private void but_exit_Click(object sender, EventArgs e)
        {
            // Sets type_screen back to 0, the opposite of the 1 set by save, clear and the
            // program-info item.
            Program.f1.type_screen = 0;//разрешение старта таймера
            Program.f1.flag_port = 0;
            // Any exception in these restore steps is swallowed, and Close then raises FormClosed,
            // which repeats the flag, timer and Show steps.
            try
            {
                povtor = 0;//сброс счетчика обновления времени
                timer1.Stop();
                Program.f1.prep = 0;
                Program.f1.timer_mobus.Start();
                Program.f1.timer_mobus.Enabled = true;
                Program.f1.ID_select.Text = "ModBus ID";
                Program.f1.ID_select.EndUpdate();
                Program.f1.Show();
                Close();
            }
            catch { }
        }

        /// <summary>Изменение часов</summary>
        private void maskedTextBox_hour_TextChanged(object sender, EventArgs e)
        {
            // While one digit is typed the box may read "1_", which does not parse, so nothing is
            // stored. Values from 24 up clear the box, and a two-digit valid hour typed in the box
            // moves focus to minutes.
            bool parsed = Int32.TryParse(maskedTextBox_hour.Text, out int hour_biv3);
            
            // For example, "07" parses to 7 and is stored with focus moving to minutes, while "25"
            // fails the test and is cleared below.
            if (parsed && (maskedTextBox_hour.Text.Length >= 2) && (hour_biv3 < 24))
            {
                sd[6] = Convert.ToInt16(hour_biv3);//час работы
                if (maskedTextBox_hour.Focused) maskedTextBox_min.Focus();//переход в следующее положение - минуты
            }
            // A failed parse leaves the value at 0, so an empty or partial box is never cleared.
            // The Clear call raises TextChanged again with empty text, which then does nothing.
            if ((hour_biv3 < 0) || (hour_biv3 > 23))
            {
                maskedTextBox_hour.Clear();//вернуть в прежнее состояние при ошибке
            }
        }

        /// <summary>Изменение минут</summary>
        private void maskedTextBox_min_TextChanged(object sender, EventArgs e)
        {
            bool parsed = Int32.TryParse(maskedTextBox_min.Text, out int min_biv3);

            // Same scheme as the hour box, with the range 0 to 59 stored at index 7.
            if (parsed && (maskedTextBox_min.Text.Length >= 2) && (min_biv3 < 60))
            {
                sd[7] = Convert.ToInt16(min_biv3);//мин. работы
                if (maskedTextBox_min.Focused) maskedTextBox_sec.Focus();//переход в следующее положение - секунды
            }
            if ((min_biv3 < 0) || (min_biv3 > 59))
            {
                maskedTextBox_min.Clear();//вернуть в прежнее состояние при ошибке          
            }
        }

        /// <summary>Изменение секунд</summary>
        private void maskedTextBox_sec_TextChanged(object sender, EventArgs e)
        {
            bool parsed = Int32.TryParse(maskedTextBox_sec.Text, out int sec_biv3);

            // Seconds end the time row, so no focus moves from here.
            if (parsed && (maskedTextBox_sec.Text.Length >= 2) && (sec_biv3 < 60))
            {
                sd[8] = Convert.ToInt16(sec_biv3);//сек.работы
            }
            if ((sec_biv3 < 0) || (sec_biv3 > 59))
            {
                maskedTextBox_sec.Clear();//вернуть в прежнее состояние при ошибке
            }
        }

        /// <summary>Изменение дней</summary>
        private void maskedTextBox_day_TextChanged(object sender, EventArgs e)
        {
            bool parsed = Int32.TryParse(maskedTextBox_day.Text, out int day_biv3);

            // The only upper bound is 31, and "00" also passes and is stored as 0.
            if (parsed && (maskedTextBox_day.Text.Length >= 2) && (day_biv3 < 32))
            {
                sd[9] = Convert.ToInt16(day_biv3);//день
                if (maskedTextBox_day.Focused) maskedTextBox_mon.Focus();//переход в следующее положение - месяц
            }
            if ((day_biv3 < 0) || (day_biv3 > 31))
            {
                maskedTextBox_day.Clear();//вернуть в прежнее состояние при ошибке
            }
        }

        /// <summary>Изменение месяца</summary>
        private void maskedTextBox_mon_TextChanged(object sender, EventArgs e)
        {
            bool parsed = Int32.TryParse(maskedTextBox_mon.Text, out int mon_biv3);

            // Stores 0 to 12 at index 10 and moves focus to the year box.
            if (parsed && (maskedTextBox_mon.Text.Length >= 2) && (mon_biv3 < 13))
            {
                sd[10] = Convert.ToInt16(mon_biv3);//месяц
                if (maskedTextBox_mon.Focused) maskedTextBox_year.Focus();//переход в следующее положение - год
            }
            if ((mon_biv3 < 0) || (mon_biv3 > 12))
            {
                maskedTextBox_mon.Clear();//вернуть в прежнее состояние при ошибке
            }
        }

        /// <summary>Изменение года</summary>
        private void maskedTextBox_year_TextChanged(object sender, EventArgs e)
        {
            bool parsed = Int32.TryParse(maskedTextBox_year.Text, out int year_biv3);

            // Two digits only, matching the Year % 100 value that the sync writes.
            if (parsed && (maskedTextBox_year.Text.Length >= 2) && (year_biv3 < 100))
            {
                sd[11] = Convert.ToInt16(year_biv3);//год
            }
            if ((year_biv3 < 0) || (year_biv3 > 99))
            {
                maskedTextBox_year.Clear();//вернуть в прежнее состояние при ошибке
            }
        }

        /// <summary>Синхронизация времени и даты ПК и БИВ3</summary>
        private void but_synchro_Click(object sender, EventArgs e)
        {
            // The button stays disabled after this method, since nothing here enables it again.
            but_synchro.Enabled = false;
            ModBus_write_10 write_10 = new ModBus_write_10();
            // timer1 is stopped so no tick replaces the array between filling the six fields and
            // writing them.
            timer1.Stop();

            var time = DateTime.Now;
            sd[6] = Convert.ToInt16(time.Hour);

            sd[7] = Convert.ToInt16(time.Minute);

            sd[8] = Convert.ToInt16(time.Second);

            sd[9] = Convert.ToInt16(time.Day);

            sd[10] = Convert.ToInt16(time.Month);

            // Keeps the last two digits of the year, so 2024 is stored as 24.
            sd[11] = Convert.ToInt16(time.Year % 100);

            // Setting these boxes raises the edit handlers, which store the same values again.
            maskedTextBox_hour.Text = sd[6].ToString("D2");
            maskedTextBox_min.Text = sd[7].ToString("D2");
            maskedTextBox_sec.Text = sd[8].ToString("D2");

            maskedTextBox_day.Text = sd[9].ToString("D2");
            maskedTextBox_mon.Text = sd[10].ToString("D2");
            maskedTextBox_year.Text = sd[11].ToString("D2");

            write_10.write_10_array_biv3(id_str, sd, 6, 6, 6);
            // The 500 ms sleep blocks the UI thread before the Synchro window appears and polling
            // resumes.
            System.Threading.Thread.Sleep(500);

            //Вывод окна времени и даты
            Invoke(new System.Threading.ThreadStart(() =>
            {
                Synchro syh = new Synchro();
                syh.Show();
            }));
            timer1.Start();
        }

        /// <summary>Таймер обновления экрана БИВ3</summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            povtor++;//счетчик считывания конфигурации БИВ3
            box_time_pk.Text = DateTime.Now.ToLongTimeString();//фиксация времени ПК

            //чтение основных конфигурационных адресов
            sd = MB.command_read(ID_timer);
            // Each tick holds the UI thread for 100 ms here, on top of the read itself.
            System.Threading.Thread.Sleep(100);

            string version = String.Format("{0:#-#-##}", sd[0]);
            version = version.Replace("-", ".");
            text_ver.Text = version;

            // Each tick rewrites these boxes. The handlers move focus on only from the box that
            // has it, so a field being edited elsewhere keeps the focus.
            maskedTextBox_hour.Text = sd[6].ToString("D2");
            maskedTextBox_min.Text = sd[7].ToString("D2");
            maskedTextBox_sec.Text = sd[8].ToString("D2");

            maskedTextBox_day.Text = sd[9].ToString("D2");
            maskedTextBox_mon.Text = sd[10].ToString("D2");
            maskedTextBox_year.Text = sd[11].ToString("D2");

            txt_propusk.Text = sd[4].ToString();

            //чтение дополнительной конфигурации БИВ3 только при первом входе
            if (povtor < 3)
            {
                tab2 = read_tab2.command_read_AO(id_str, 44, Program.f1.Text_port.Text);
                if (tab2[5] >= 7)
                    numericUpDown1.Value = tab2[5];
            }           
        }

        /// <summary>Считывание количества каналов</summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // Restarts the count that timer2 advances, the same as saving does.
            time_open = 0;
        }

        /// <summary>Вызов справки</summary>
        private void BIV3_nastr_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Help.ShowHelp(this, "BIV3.chm");
        }

        #endregion

        #region Меню

        /// <summary>Синхронизация времени и даты ПК и БИВ3</summary>
        private void menu_synchro_Click(object sender, EventArgs e)
        {
            // Same steps as but_synchro_Click, except that the button stays enabled and no Synchro
            // window is shown.
            ModBus_write_10 write_10 = new ModBus_write_10();
            timer1.Stop();
            var time = DateTime.Now;
            sd[6] = Convert.ToInt16(time.Hour);

            sd[7] = Convert.ToInt16(time.Minute);

            sd[8] = Convert.ToInt16(time.Second);

            sd[9] = Convert.ToInt16(time.Day);

            sd[10] = Convert.ToInt16(time.Month);

            sd[11] = Convert.ToInt16(time.Year % 100);

            maskedTextBox_hour.Text = sd[6].ToString("D2");
            maskedTextBox_min.Text = sd[7].ToString("D2");
            maskedTextBox_sec.Text = sd[8].ToString("D2");

            maskedTextBox_day.Text = sd[9].ToString("D2");
            maskedTextBox_mon.Text = sd[10].ToString("D2");
            maskedTextBox_year.Text = sd[11].ToString("D2");

            write_10.write_10_array_biv3(id_str, sd, 6, 6, 6);
            System.Threading.Thread.Sleep(500);
            timer1.Start();
        }

        /// <summary>Сохранить изменения</summary>
        private void menu_save_Click(object sender, EventArgs e)
        {
            // Same write as but_save_biv3_Click, but time_open, povtor and type_screen stay as
            // they are. No message is shown, and the window waits 500 ms before reading resumes.
            timer1.Stop();
            System.Threading.Thread.Sleep(200);
            sd[5] = Convert.ToInt16(numericUpDown1.Value);//кол-во датчиков
            ModBus_write_10 wt = new ModBus_write_10();
            wt.command_write_multi(id_str, sd, 5);
            System.Threading.Thread.Sleep(500);
            timer1.Start();
        }

        /// <summary>Закрыть окно</summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Restores polling like but_exit_Click but leaves type_screen and povtor untouched;
            // flag_port is reset by FormClosed during Close.
            try
            {
                timer1.Stop();
                Program.f1.prep = 0;
                Program.f1.timer_mobus.Start();
                Program.f1.timer_mobus.Enabled = true;
                Program.f1.ID_select.Text = "ModBus ID";
                Program.f1.ID_select.EndUpdate();
                Program.f1.Show();
                Close();
            }
            catch { }
        }

        /// <summary>Вызов справки</summary>
        private void menu_help_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, "BIV3.chm");
        }

        /// <summary>Таймер удержания сообщения об удачном сохранении</summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            time_open++;
            // At the 1000 ms interval this stops timer2 after about ten seconds.
            if (time_open >= 10)
            {
                timer2.Stop();
            }
        }

        /// <summary>Очистка БИВ3</summary>
        private void but_clear_biv3_Click(object sender, EventArgs e)
        {
            // timer1 stays stopped after this handler, so the boxes stop refreshing while the
            // Delete_ok window is open.
            Program.f1.type_screen = 1;//запрет старта таймера
            timer1.Stop();
            Invoke(new System.Threading.ThreadStart(() =>
            {
                Delete_ok dlt = new Delete_ok();
                dlt.Show();
            }));
        }

        /// <summary>Вызов справки</summary>
        private void SpravkaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, "BIV3.chm");
        }

        /// <summary>Справка о программе БИВ-RF ТерминаЛ</summary>
        private void ProgBivToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sets type_screen to 1 as save and clear do, then shows the info window without
            // stopping timer1.
            Program.f1.type_screen = 1;//запрет старта таймера
            Programm_info pinfo = new Programm_info();
            pinfo.Show();
        }

        #endregion

        #region Элементы формы

        /// <summary>
        /// The container owns both timers, so Dispose below releases them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private TextBox box_time_pk;
        private TextBox box_address_biv3;
        private Label lab_time_BIV3;
        private Label lab_time_PK;
        private Label lab_address_biv3;
        private NumericUpDown numericUpDown1;
        private Label lab_sens;
        private Label lab_ver_biv3;
        private Button but_clear_biv3;
        private Button but_save_biv3;
        private Button but_exit;
        private Label lab_date_biv3;
        public TextBox text_ver;
        private MaskedTextBox maskedTextBox_sec;
        private MaskedTextBox maskedTextBox_min;
        private MaskedTextBox maskedTextBox_hour;
        private MaskedTextBox maskedTextBox_year;
        private MaskedTextBox maskedTextBox_mon;
        private MaskedTextBox maskedTextBox_day;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menu_synchro;
        /// <summary>
        /// This item is created disabled and is given no Click handler; clearing is reached through
        /// but_clear_biv3.
        /// </summary>
        private ToolStripMenuItem очисткаБИВ3ToolStripMenuItem;
        private ToolStripMenuItem menu_save;
        private ToolStripMenuItem exitToolStripMenuItem;
        private Timer timer2;
        /// <summary>
        /// Public, so code outside the form can start or stop the refresh ticks.
        /// </summary>
        public Timer timer1;
        private ToolStripMenuItem menu_help;
        private ToolStripMenuItem SpravkaToolStripMenuItem;
        private ToolStripMenuItem ProgBivToolStripMenuItem;
        public Button but_synchro;
        private Label label1;
        private TextBox txt_propusk;

        /// <summary>Освобождение ресурсов</summary>
        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent has not run, and then the call is
            // skipped.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Построение элементов окна</summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            groupBox1 = new GroupBox();
            label1 = new Label();
            txt_propusk = new TextBox();
            maskedTextBox_year = new MaskedTextBox();
            maskedTextBox_mon = new MaskedTextBox();
            maskedTextBox_day = new MaskedTextBox();
            maskedTextBox_sec = new MaskedTextBox();
            maskedTextBox_min = new MaskedTextBox();
            maskedTextBox_hour = new MaskedTextBox();
            lab_date_biv3 = new Label();
            but_exit = new Button();
            numericUpDown1 = new NumericUpDown();
            lab_sens = new Label();
            text_ver = new TextBox();
            lab_ver_biv3 = new Label();
            but_clear_biv3 = new Button();
            but_save_biv3 = new Button();
            box_time_pk = new TextBox();
            box_address_biv3 = new TextBox();
            but_synchro = new Button();
            lab_time_BIV3 = new Label();
            lab_time_PK = new Label();
            lab_address_biv3 = new Label();
            timer1 = new Timer(components);
            menuStrip1 = new MenuStrip();
            menu_synchro = new ToolStripMenuItem();
            очисткаБИВ3ToolStripMenuItem = new ToolStripMenuItem();
            menu_save = new ToolStripMenuItem();
            menu_help = new ToolStripMenuItem();
            SpravkaToolStripMenuItem = new ToolStripMenuItem();
            ProgBivToolStripMenuItem = new ToolStripMenuItem();
            exitToolStripMenuItem = new ToolStripMenuItem();
            timer2 = new Timer(components);
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1).BeginInit();
            menuStrip1.SuspendLayout();
            SuspendLayout();

            Font fontRegular = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            Font fontBold = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 204);

            // groupBox1
            groupBox1.BackColor = Color.LightGray;
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(txt_propusk);
            groupBox1.Controls.Add(maskedTextBox_year);
            groupBox1.Controls.Add(maskedTextBox_mon);
            groupBox1.Controls.Add(maskedTextBox_day);
            groupBox1.Controls.Add(maskedTextBox_sec);
            groupBox1.Controls.Add(maskedTextBox_min);
            groupBox1.Controls.Add(maskedTextBox_hour);
            groupBox1.Controls.Add(lab_date_biv3);
            groupBox1.Controls.Add(but_exit);
            groupBox1.Controls.Add(numericUpDown1);
            groupBox1.Controls.Add(lab_sens);
            groupBox1.Controls.Add(text_ver);
            groupBox1.Controls.Add(lab_ver_biv3);
            groupBox1.Controls.Add(but_clear_biv3);
            groupBox1.Controls.Add(but_save_biv3);
            groupBox1.Controls.Add(box_time_pk);
            groupBox1.Controls.Add(box_address_biv3);
            groupBox1.Controls.Add(but_synchro);
            groupBox1.Controls.Add(lab_time_BIV3);
            groupBox1.Controls.Add(lab_time_PK);
            groupBox1.Controls.Add(lab_address_biv3);
            groupBox1.Location = new Point(12, 33);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(804, 373);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Настройка БИВ3";

            // label1
            label1.AutoSize = true;
            label1.Font = fontBold;
            label1.Location = new Point(345, 193);
            label1.Name = "label1";
            label1.Size = new Size(201, 20);
            label1.TabIndex = 24;
            label1.Text = "Ошибки сеансов связи";

            // txt_propusk
            txt_propusk.Font = fontRegular;
            txt_propusk.Location = new Point(598, 190);
            txt_propusk.Name = "txt_propusk";
            txt_propusk.Size = new Size(90, 26);
            txt_propusk.TabIndex = 23;
            txt_propusk.TextAlign = HorizontalAlignment.Center;

            // maskedTextBox_year
            maskedTextBox_year.Font = fontRegular;
            maskedTextBox_year.Location = new Point(265, 235);
            maskedTextBox_year.Mask = "00";
            maskedTextBox_year.Name = "maskedTextBox_year";
            maskedTextBox_year.Size = new Size(33, 26);
            maskedTextBox_year.TabIndex = 22;
            maskedTextBox_year.TextAlign = HorizontalAlignment.Center;
            maskedTextBox_year.TextChanged += new EventHandler(maskedTextBox_year_TextChanged);

            // maskedTextBox_mon
            maskedTextBox_mon.Font = fontRegular;
            maskedTextBox_mon.Location = new Point(232, 235);
            maskedTextBox_mon.Mask = "00";
            maskedTextBox_mon.Name = "maskedTextBox_mon";
            maskedTextBox_mon.Size = new Size(33, 26);
            maskedTextBox_mon.TabIndex = 21;
            maskedTextBox_mon.TextAlign = HorizontalAlignment.Center;
            maskedTextBox_mon.TextChanged += new EventHandler(maskedTextBox_mon_TextChanged);

            // maskedTextBox_day
            maskedTextBox_day.Font = fontRegular;
            maskedTextBox_day.Location = new Point(199, 235);
            maskedTextBox_day.Mask = "00";
            maskedTextBox_day.Name = "maskedTextBox_day";
            maskedTextBox_day.Size = new Size(33, 26);
            maskedTextBox_day.TabIndex = 20;
            maskedTextBox_day.TextAlign = HorizontalAlignment.Center;
            maskedTextBox_day.TextChanged += new EventHandler(maskedTextBox_day_TextChanged);

            // maskedTextBox_sec
            maskedTextBox_sec.Font = fontRegular;
            maskedTextBox_sec.Location = new Point(265, 190);
            maskedTextBox_sec.Mask = "00";
            maskedTextBox_sec.Name = "maskedTextBox_sec";
            maskedTextBox_sec.Size = new Size(33, 26);
            maskedTextBox_sec.TabIndex = 19;
            maskedTextBox_sec.TextAlign = HorizontalAlignment.Center;
            maskedTextBox_sec.TextChanged += new EventHandler(maskedTextBox_sec_TextChanged);

            // maskedTextBox_min
            maskedTextBox_min.Font = fontRegular;
            maskedTextBox_min.Location = new Point(232, 190);
            maskedTextBox_min.Mask = "00";
            maskedTextBox_min.Name = "maskedTextBox_min";
            maskedTextBox_min.Size = new Size(33, 26);
            maskedTextBox_min.TabIndex = 18;
            maskedTextBox_min.TextAlign = HorizontalAlignment.Center;
            maskedTextBox_min.TextChanged += new EventHandler(maskedTextBox_min_TextChanged);

            // maskedTextBox_hour
            maskedTextBox_hour.Font = fontRegular;
            maskedTextBox_hour.Location = new Point(199, 190);
            maskedTextBox_hour.Mask = "00";
            maskedTextBox_hour.Name = "maskedTextBox_hour";
            maskedTextBox_hour.Size = new Size(33, 26);
            maskedTextBox_hour.TabIndex = 17;
            maskedTextBox_hour.TextAlign = HorizontalAlignment.Center;
            maskedTextBox_hour.TextChanged += new EventHandler(maskedTextBox_hour_TextChanged);

            // lab_date_biv3
            lab_date_biv3.AutoSize = true;
            lab_date_biv3.Font = fontBold;
            lab_date_biv3.Location = new Point(37, 238);
            lab_date_biv3.Name = "lab_date_biv3";
            lab_date_biv3.Size = new Size(103, 20);
            lab_date_biv3.TabIndex = 14;
            lab_date_biv3.Text = "Дата БИВ3";

            // but_exit
            but_exit.Font = fontRegular;
            but_exit.Location = new Point(598, 330);
            but_exit.Name = "but_exit";
            but_exit.Size = new Size(165, 35);
            but_exit.TabIndex = 13;
            but_exit.Text = "Выход";
            but_exit.UseVisualStyleBackColor = true;
            but_exit.Click += new EventHandler(but_exit_Click);

            // numericUpDown1
            numericUpDown1.Font = fontRegular;
            numericUpDown1.Location = new Point(598, 113);
            numericUpDown1.Maximum = 32;
            numericUpDown1.Minimum = 7;
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = new Size(90, 26);
            numericUpDown1.TabIndex = 12;
            numericUpDown1.TextAlign = HorizontalAlignment.Center;
            numericUpDown1.Value = 7;
            numericUpDown1.ValueChanged += new EventHandler(numericUpDown1_ValueChanged);

            // lab_sens
            lab_sens.AutoSize = true;
            lab_sens.Font = fontBold;
            lab_sens.Location = new Point(345, 116);
            lab_sens.Name = "lab_sens";
            lab_sens.Size = new Size(196, 20);
            lab_sens.TabIndex = 11;
            lab_sens.Text = "Количество датчиков";

            // text_ver
            text_ver.Font = fontRegular;
            text_ver.Location = new Point(598, 46);
            text_ver.Name = "text_ver";
            text_ver.Size = new Size(165, 26);
            text_ver.TabIndex = 10;
            text_ver.TextAlign = HorizontalAlignment.Center;

            // lab_ver_biv3
            lab_ver_biv3.AutoSize = true;
            lab_ver_biv3.Font = fontBold;
            lab_ver_biv3.Location = new Point(440, 49);
            lab_ver_biv3.Name = "lab_ver_biv3";
            lab_ver_biv3.Size = new Size(101, 20);
            lab_ver_biv3.TabIndex = 9;
            lab_ver_biv3.Text = "Версия ПО";

            // but_clear_biv3
            but_clear_biv3.Font = fontRegular;
            but_clear_biv3.Location = new Point(220, 330);
            but_clear_biv3.Name = "but_clear_biv3";
            but_clear_biv3.Size = new Size(165, 35);
            but_clear_biv3.TabIndex = 8;
            but_clear_biv3.Text = "Очистка БИВ3";
            but_clear_biv3.UseVisualStyleBackColor = true;
            but_clear_biv3.Click += new EventHandler(but_clear_biv3_Click);

            // but_save_biv3
            but_save_biv3.Font = fontRegular;
            but_save_biv3.Location = new Point(407, 330);
            but_save_biv3.Name = "but_save_biv3";
            but_save_biv3.Size = new Size(165, 35);
            but_save_biv3.TabIndex = 7;
            but_save_biv3.Text = "Сохранить";
            but_save_biv3.UseVisualStyleBackColor = true;
            but_save_biv3.Click += new EventHandler(but_save_biv3_Click);

            // box_time_pk
            box_time_pk.Font = fontRegular;
            box_time_pk.Location = new Point(199, 116);
            box_time_pk.Name = "box_time_pk";
            box_time_pk.Size = new Size(99, 26);
            box_time_pk.TabIndex = 5;
            box_time_pk.TextAlign = HorizontalAlignment.Center;

            // box_address_biv3
            box_address_biv3.Font = fontRegular;
            box_address_biv3.Location = new Point(199, 46);
            box_address_biv3.Name = "box_address_biv3";
            box_address_biv3.Size = new Size(99, 26);
            box_address_biv3.TabIndex = 4;
            box_address_biv3.TextAlign = HorizontalAlignment.Center;

            // but_synchro
            but_synchro.Font = fontRegular;
            but_synchro.Location = new Point(39, 330);
            but_synchro.Name = "but_synchro";
            but_synchro.Size = new Size(165, 35);
            but_synchro.TabIndex = 3;
            but_synchro.Text = "Синхронизация";
            but_synchro.UseVisualStyleBackColor = true;
            but_synchro.Click += new EventHandler(but_synchro_Click);

            // lab_time_BIV3
            lab_time_BIV3.AutoSize = true;
            lab_time_BIV3.Font = fontBold;
            lab_time_BIV3.Location = new Point(37, 193);
            lab_time_BIV3.Name = "lab_time_BIV3";
            lab_time_BIV3.Size = new Size(114, 20);
            lab_time_BIV3.TabIndex = 2;
            lab_time_BIV3.Text = "Время БИВ3";

            // lab_time_PK
            lab_time_PK.AutoSize = true;
            lab_time_PK.Font = fontBold;
            lab_time_PK.Location = new Point(36, 116);
            lab_time_PK.Name = "lab_time_PK";
            lab_time_PK.Size = new Size(92, 20);
            lab_time_PK.TabIndex = 1;
            lab_time_PK.Text = "Время ПК";

            // lab_address_biv3
            lab_address_biv3.AutoSize = true;
            lab_address_biv3.Font = fontBold;
            lab_address_biv3.Location = new Point(37, 49);
            lab_address_biv3.Name = "lab_address_biv3";
            lab_address_biv3.Size = new Size(113, 20);
            lab_address_biv3.TabIndex = 0;
            lab_address_biv3.Text = "Адрес БИВ3";

            // timer1
            timer1.Enabled = true;
            timer1.Interval = 1000;
            timer1.Tick += new EventHandler(timer1_Tick);

            // menuStrip1
            menuStrip1.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            menuStrip1.Items.AddRange(new ToolStripItem[] {
                menu_synchro,
                очисткаБИВ3ToolStripMenuItem,
                menu_save,
                menu_help,
                exitToolStripMenuItem});
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.ShowItemToolTips = true;
            menuStrip1.Size = new Size(825, 25);
            menuStrip1.TabIndex = 1;
            menuStrip1.Text = "menuStrip1";

            // menu_synchro
            menu_synchro.Name = "menu_synchro";
            menu_synchro.Size = new Size(112, 21);
            menu_synchro.Text = "Синхронизация";
            menu_synchro.ToolTipText = "Синхронизация времени и даты БИВ3 с временем и датой ПК";
            menu_synchro.Click += new EventHandler(menu_synchro_Click);

            // очисткаБИВ3ToolStripMenuItem
            очисткаБИВ3ToolStripMenuItem.Enabled = false;
            очисткаБИВ3ToolStripMenuItem.Name = "очисткаБИВ3ToolStripMenuItem";
            очисткаБИВ3ToolStripMenuItem.Size = new Size(103, 21);
            очисткаБИВ3ToolStripMenuItem.Text = "Очистка БИВ3";
            очисткаБИВ3ToolStripMenuItem.ToolTipText = "Очистка БИВ3";

            // menu_save
            menu_save.Name = "menu_save";
            menu_save.Size = new Size(83, 21);
            menu_save.Text = "Сохранить";
            menu_save.ToolTipText = "Сохранение установленных параметров";
            menu_save.Click += new EventHandler(menu_save_Click);

            // menu_help
            menu_help.DropDownItems.AddRange(new ToolStripItem[] {
                SpravkaToolStripMenuItem,
                ProgBivToolStripMenuItem});
            menu_help.Name = "menu_help";
            menu_help.Size = new Size(70, 21);
            menu_help.Text = "Справка";

            // SpravkaToolStripMenuItem
            SpravkaToolStripMenuItem.Name = "SpravkaToolStripMenuItem";
            SpravkaToolStripMenuItem.Size = new Size(270, 22);
            SpravkaToolStripMenuItem.Text = "Просмотр справки";
            SpravkaToolStripMenuItem.Click += new EventHandler(SpravkaToolStripMenuItem_Click);

            // ProgBivToolStripMenuItem
            ProgBivToolStripMenuItem.Name = "ProgBivToolStripMenuItem";
            ProgBivToolStripMenuItem.Size = new Size(270, 22);
            ProgBivToolStripMenuItem.Text = "О программе БИВ-RF ТерминаЛ";
            ProgBivToolStripMenuItem.Click += new EventHandler(ProgBivToolStripMenuItem_Click);

            // exitToolStripMenuItem
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new Size(57, 21);
            exitToolStripMenuItem.Text = "Выход";
            exitToolStripMenuItem.ToolTipText = "Выход в предыдущий экран";
            exitToolStripMenuItem.Click += new EventHandler(exitToolStripMenuItem_Click);

            // timer2
            timer2.Enabled = true;
            timer2.Interval = 1000;
            timer2.Tick += new EventHandler(timer2_Tick);

            // BIV3_nastr
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Cornsilk;
            ClientSize = new Size(825, 415);
            Controls.Add(groupBox1);
            Controls.Add(menuStrip1);
            HelpButton = true;
            MainMenuStrip = menuStrip1;
            MaximizeBox = false;
            MaximumSize = new Size(841, 453);
            MinimizeBox = false;
            MinimumSize = new Size(841, 453);
            Name = "BIV3_nastr";
            Text = "БИВ-RF ТерминаЛ";
            HelpButtonClicked += new System.ComponentModel.CancelEventHandler(BIV3_nastr_HelpButtonClicked);
            FormClosed += new FormClosedEventHandler(BIV3_nastr_FormClosed);
            Load += new EventHandler(BIV3_nastr_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1).EndInit();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
