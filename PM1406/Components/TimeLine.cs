using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PM1406.Components
{
    /// <summary>
    /// Barra de progresso para visualização do estamado de progresso de uma medição
    /// </summary>
    public partial class TimeLine : XtraUserControl
    {
        public const Int32 MAX_MEASURE_HOURS = 1000;   //Tempo máximo considerado padrão de medição para exibição de progresso
        private const String _NOTIME = "--:--:--";

        #region Public Attributes

        /// <summary>
        /// Tempo decorrido desde o início da barra de progresso
        /// </summary>
        public TimeSpan ElapsedTime  
        { 
            get { return DateTime.Now.Subtract(_startTime); }
        }
        #endregion

        #region Private Attributes

        private DateTime _startTime;    //Armazena o tempo inicial de progresso
        private TimeSpan _estimatedTime; //Armazena o tempo estimado de conclusão de medição
        private TimeSpan _maxTime = TimeSpan.MinValue; //Tempo máximo considerado padrão de medição para exibição de progresso
        private TimeSpan _storageTime; //tempo gasto no armazenamento da medição (normalmente 0.ou quando o tempo de medição é muito curto)
        private bool _dataAvaliable;
        #endregion
        #region Class constructors

        public TimeLine()
        {
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Overlays the time labels on the progress bar, with a transparent background so the
            // bar shows through.
            table.Parent = progress;
            table.BackColor = System.Drawing.Color.Transparent;
            table.Top = 5;                    
            table.Left = 0;
            table.Width = progress.Width;
            table.Height = progress.Height; 
            estimatedTime.Text = elapsedTime.Text = maxTime.Text = _NOTIME;
            maxTime.Visible = maxTimeLabel.Visible = false;
        }
        #endregion

        #region Public Methods

        public void SetProgress(TimeSpan timeEstimated)
        {
            // Without a maximum or storage time, the maximum stays hidden and nothing is added to
            // elapsed time.
            SetProgress(timeEstimated, TimeSpan.MinValue, TimeSpan.Zero);
        }

        /// <summary>
        /// Recebe os dados da medição.
        /// </summary>
        /// <param name="estimated">Tempo estimado para o término da medição.</param>
        /// <param name="maxTSpan">Tempo máximo de medição aceitável para estimativa de progresso.</param>
        /// <param name="storageTime">Tempo necessário para o armazenamento da medição.</param>
        /// <remarks>Este método deve ser chamado no evento de inicio da medição.</remarks>
        public void SetProgress(TimeSpan estimated, TimeSpan maxTSpan, TimeSpan storageTime)
        {
            _storageTime = storageTime;
            _estimatedTime = estimated;
            _maxTime = maxTSpan;
            _dataAvaliable = true;
            return;
        }

        /// <summary>
        /// Dispara os timers que controlam as barras de progresso
        /// </summary>
        public void Start()
        {
            maxTime.Visible = maxTimeLabel.Visible = false;
            // Clears any maximum set before Start, so SetProgress must be called after Start for
            // the maximum to show.
            _maxTime = TimeSpan.MinValue;
            _startTime = DateTime.Now;
            elapsedTimer.Start();
            activityProgressMaker.Start();
        }

        /// <summary>
        /// Para o timer de progresso e retorna o tempo gasto no processo.
        /// </summary>
        /// <returns></returns>
        public TimeSpan Stop()
        {
            // The total is read before the timers stop and is the elapsed time plus the storage
            // time from the last SetProgress.
            TimeSpan totalTime = ElapsedTime + _storageTime;            
            progress.Position = 0;
            activityIndicator.Position = 0;
            elapsedTimer.Stop();
            activityProgressMaker.Stop();
            estimatedTime.Text = elapsedTime.Text = maxTime.Text = _NOTIME;
            // Until SetProgress runs again, ticks update only the elapsed and maximum time, not
            // the estimate or the bar.
            _dataAvaliable = false;
            return totalTime;
        }
        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Controla o avanço da barra de progresso de atividade
        /// </summary>
        void _ActivityProgressMakerTick(object sender, EventArgs e)
        {
            // With Step 5 the bar reaches 100 after 20 ticks of 200 ms, then wraps to 0, giving a
            // 4 s cycle.
            if (activityIndicator.Position == 100)
                activityIndicator.Position = 0;
            else
                activityIndicator.PerformStep();
        }

        /// <summary>
        /// Controla o avanço da barra de progresso de acordo com o tempo decorrido
        /// </summary>
        void _ElapsedTimerTick(object sender, EventArgs e)
        {
            // TimeSpan.MinValue means no maximum was given, so the max-time fields stay hidden
            // until a caller passes a real value.
            if (_maxTime != TimeSpan.MinValue)
                maxTime.Visible = maxTimeLabel.Visible = true;
            // TimeSpan.MinValue has a negative TotalHours, so it is formatted as a time rather
            // than as not available.
            maxTime.Text = _GetTimeStr(_maxTime);

            elapsedTime.Text = (ElapsedTime + _storageTime).ToString(@"d\.hh\:mm\:ss"); 
            if (_dataAvaliable)
            {
                estimatedTime.Text = _GetTimeStr(_estimatedTime);  
                {
                    // Percent = elapsed / (remaining + elapsed) × 100, treating the estimate as
                    // time still left. Example: 30 s elapsed with 90 s estimated gives 30/120 =
                    // 25%. If both are zero the result is NaN.
                    Double progressValue =(ElapsedTime.TotalSeconds / (_estimatedTime.TotalSeconds + ElapsedTime.TotalSeconds)) * 100;
                    // Clamps the value so Position never receives more than 100.
                    if (progressValue > 100)
                        progressValue = 100;
                    progress.Text = String.Format("{0:f0}%", progressValue);
                    progress.Position = (int)progressValue;
                }
            }
        }

        private String _GetTimeStr(TimeSpan time)
        {
            String timeStr;
            // Times above MAX_MEASURE_HOURS show the NotAvaliable resource text instead of a
            // formatted span. Example: 1001 hours shows that text, while 1000 hours shows
            // 41.16:00:00.
            if (time.TotalHours > MAX_MEASURE_HOURS)
                 timeStr = PM1406.Properties.Resources.NotAvaliable;
            else
                timeStr = time.ToString(@"d\.hh\:mm\:ss");
            return timeStr;
        }
        #endregion
    }
}
