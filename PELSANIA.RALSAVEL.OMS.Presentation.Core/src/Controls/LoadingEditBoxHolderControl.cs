using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using PELSANIA.RALSAVEL.OMS.Common.Events;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Events;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls
{
    /// <summary>
    /// Pole ComboBoxEdit, którego lista pozycji jest wczytywana na żądanie (przy pierwszym rozwinięciu
    /// po <see cref="PrepareForQueryItemsSource" /> lub od razu przez <see cref="ForceQueryItemsSource" />)
    /// ze zdarzenia <see cref="QueryItemsSource" />. Zdarzenie <see cref="Apply" /> zgłasza zatwierdzenie
    /// nowej wartości (wybór z listy, Enter lub opuszczenie pola po zmianie).
    /// </summary>
    public class LoadingEditBoxHolderControl : BaseUserControl
    {
        #region Fields

        private ComboBoxEdit comboBoxEdit;
        private bool queryItemsSourceOnPopUp = true;
        private string appliedText = null;

        #endregion

        #region Events

        /// <summary>
        /// Zapytanie o pozycje listy: obsługa dopisuje je do <c>e.Value.ItemsSource</c>.
        /// </summary>
        public event EventHandler<GenericEventArgs<QueryItemsSourceEventArgsValue>> QueryItemsSource;

        /// <summary>
        /// Zatwierdzenie nowej wartości pola.
        /// </summary>
        public event EventHandler Apply;

        #endregion

        #region Constructors

        /// <summary>
        /// Inicjalizuje obiekt typu <see cref="LoadingEditBoxHolderControl" />.
        /// </summary>
        public LoadingEditBoxHolderControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Wewnętrzne pole edycyjne.
        /// </summary>
        [Browsable(false)]
        public ComboBoxEdit ComboBoxEdit
        {
            get { return comboBoxEdit; }
        }

        /// <summary>
        /// Tekst pola edycyjnego.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return comboBoxEdit.Text; }
            set
            {
                comboBoxEdit.Text = value;
                appliedText = comboBoxEdit.Text;
            }
        }

        /// <summary>
        /// Pole tylko do odczytu.
        /// </summary>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return comboBoxEdit.Properties.ReadOnly; }
            set { comboBoxEdit.Properties.ReadOnly = value; }
        }

        /// <summary>
        /// Styl edycji tekstu pola (np. tylko wybór z listy).
        /// </summary>
        public TextEditStyles TextEditStyle
        {
            get { return comboBoxEdit.Properties.TextEditStyle; }
            set { comboBoxEdit.Properties.TextEditStyle = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Ustawia wczytanie pozycji listy przy najbliższym rozwinięciu.
        /// </summary>
        public void PrepareForQueryItemsSource()
        {
            queryItemsSourceOnPopUp = true;
        }

        /// <summary>
        /// Wczytuje pozycje listy od razu (zastępując dotychczasowe).
        /// </summary>
        public void ForceQueryItemsSource()
        {
            queryItemsSourceOnPopUp = false;

            var itemsSource = new List<string>();
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                OnQueryItemsSource(new GenericEventArgs<QueryItemsSourceEventArgsValue>(new QueryItemsSourceEventArgsValue(itemsSource)));
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            comboBoxEdit.Properties.Items.Clear();
            comboBoxEdit.Properties.Items.AddRange(itemsSource);
        }

        /// <summary>
        /// Usuwa pozycje listy; przy kolejnym rozwinięciu zostaną wczytane ponownie.
        /// </summary>
        public void ClearItems()
        {
            comboBoxEdit.Properties.Items.Clear();
            PrepareForQueryItemsSource();
        }

        /// <summary>
        /// Zwraca nazwę serwera z pola: bez otaczających spacji, "." i "(local)" jako "localhost",
        /// zapisaną z powrotem w polu; null, gdy pole jest puste.
        /// </summary>
        public string EnsureServerName()
        {
            string serverName = Strings.WhiteSpaceToNullOrTrim(comboBoxEdit.Text);
            if ((serverName == ".") || string.Equals(serverName, "(local)", StringComparison.OrdinalIgnoreCase))
            {
                serverName = "localhost";
            }
            else if ((serverName != null) && (serverName.StartsWith(@".\") || serverName.StartsWith(@"(local)\", StringComparison.OrdinalIgnoreCase)))
            {
                serverName = "localhost" + serverName.Substring(serverName.IndexOf('\\'));
            }

            if (serverName != null && serverName != comboBoxEdit.Text)
            {
                Text = serverName;
            }
            return serverName;
        }

        /// <summary>
        /// Zgłasza zdarzenie <see cref="QueryItemsSource" />.
        /// </summary>
        protected virtual void OnQueryItemsSource(GenericEventArgs<QueryItemsSourceEventArgsValue> e)
        {
            var handler = QueryItemsSource;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Zgłasza zdarzenie <see cref="Apply" />, gdy tekst zmienił się od ostatniego zatwierdzenia.
        /// </summary>
        protected virtual void OnApply()
        {
            if (comboBoxEdit.Text != appliedText)
            {
                appliedText = comboBoxEdit.Text;
                var handler = Apply;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        private void comboBoxEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (queryItemsSourceOnPopUp && !ReadOnly)
            {
                ForceQueryItemsSource();
            }
        }

        private void comboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnApply();
        }

        private void comboBoxEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                OnApply();
            }
        }

        private void comboBoxEdit_Leave(object sender, EventArgs e)
        {
            OnApply();
        }

        #endregion

        #region Component Designer

        private void InitializeComponent()
        {
            this.comboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.SuspendLayout();
            // 
            // comboBoxEdit
            // 
            this.comboBoxEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxEdit.Location = new System.Drawing.Point(0, 0);
            this.comboBoxEdit.Name = "comboBoxEdit";
            this.comboBoxEdit.Size = new System.Drawing.Size(248, 22);
            this.comboBoxEdit.TabIndex = 0;
            this.comboBoxEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comboBoxEdit_QueryPopUp);
            this.comboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_SelectedIndexChanged);
            this.comboBoxEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxEdit_KeyDown);
            this.comboBoxEdit.Leave += new System.EventHandler(this.comboBoxEdit_Leave);
            // 
            // LoadingEditBoxHolderControl
            // 
            this.Controls.Add(this.comboBoxEdit);
            this.MinimumSize = new System.Drawing.Size(50, 22);
            this.Name = "LoadingEditBoxHolderControl";
            this.Size = new System.Drawing.Size(248, 22);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
