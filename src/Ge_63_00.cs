/*
 * A client search dialog. On Load it runs one query that joins diversos to empresa_clientes, so a
 * client linked to several companies shows up once per link. The result is held as a DataView that
 * the grid is bound to. Every change in the search box rebuilds the view's RowFilter. Enter or a
 * double-click stores the current grid row in drRetorno and closes the form; Esc sets drRetorno to
 * null and closes. Callers should set TipoFiltro before the form loads, because Filtra reads it at
 * load and on every keystroke.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MonitoracaoSAT
{
    /// <summary>
    /// Pesquisa de clientes: digitar filtra a lista pelo nome; Enter ou duplo clique devolve a linha
    /// escolhida (record_id, nome) em drRetorno; Esc fecha sem escolha.
    /// </summary>
    public class Ge_63_00 : Meus_Controles.Form_pai2
    {
        /// <summary>
        /// A value of 1 limits the list to rows whose empresa_id equals Me_01_00.me_01_00.Empresa;
        /// any other value lists all companies.
        /// </summary>
        public int TipoFiltro;
        public Label label_Controles;
        /// <summary>
        /// Stays null until a row is chosen. The row also carries the empresa_id column from the
        /// query.
        /// </summary>
        public DataRow drRetorno;

        TextBox txtPesquisa;
        DataGridView gridClientes;
        DataView dvClientes;

        public Ge_63_00(string formChamador)
        {
            Text = "Pesquisa de Clientes";
            Size = new Size(520, 420);
            StartPosition = FormStartPosition.CenterParent;

            label_Controles = new Label();
            label_Controles.Text = "PESQUISA";
            label_Controles.Font = new Font(Font, FontStyle.Bold);
            label_Controles.TextAlign = ContentAlignment.MiddleCenter;
            label_Controles.Dock = DockStyle.Top;
            label_Controles.Height = 28;

            txtPesquisa = new TextBox();
            txtPesquisa.Dock = DockStyle.Top;
            txtPesquisa.TextChanged += txtPesquisa_TextChanged;

            gridClientes = new DataGridView();
            gridClientes.Dock = DockStyle.Fill;
            gridClientes.ReadOnly = true;
            gridClientes.AllowUserToAddRows = false;
            gridClientes.AllowUserToDeleteRows = false;
            gridClientes.MultiSelect = false;
            gridClientes.RowHeadersVisible = false;
            gridClientes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridClientes.AutoGenerateColumns = false;
            gridClientes.Columns.Add(new DataGridViewTextBoxColumn { Name = "record_id", DataPropertyName = "record_id", HeaderText = "Código", Width = 80 });
            gridClientes.Columns.Add(new DataGridViewTextBoxColumn { Name = "nome", DataPropertyName = "nome", HeaderText = "Nome", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            gridClientes.CellDoubleClick += gridClientes_CellDoubleClick;

            // O último controle acoplado fica no topo
            Controls.Add(gridClientes);
            Controls.Add(txtPesquisa);
            Controls.Add(label_Controles);

            Load += Ge_63_00_Load;
        }

        private void Ge_63_00_Load(object sender, EventArgs e)
        {
            // Filtra runs before the grid is bound, so the grid starts out already filtered.
            dvClientes = new classes.comandos_sql().RetornaDataSet("SELECT d.record_id, d.nome, ec.empresa_id FROM diversos d, empresa_clientes ec WHERE ec.cliente_id = d.record_id ORDER BY d.nome").Tables[0].DefaultView;
            Filtra();
            gridClientes.DataSource = dvClientes;
            txtPesquisa.Select();
        }

        private void Filtra()
        {
            // Nome contém o texto digitado (LIKE do DataView: '*', '%', '[' e ']' entre colchetes)
            string texto = "";
            // Escapes the text for a LIKE pattern. For example, typing 50% becomes 50[%], and a
            // single quote is doubled, giving the filter nome LIKE '*50[%]*'.
            foreach (char c in txtPesquisa.Text)
                texto += "*%[]".IndexOf(c) >= 0 ? "[" + c + "]" : c == '\'' ? "''" : c.ToString();

            string filtro = "nome LIKE '*" + texto + "*'";
            if (TipoFiltro == 1)
                filtro += " AND empresa_id = " + Me_01_00.me_01_00.Empresa;

            dvClientes.RowFilter = filtro;
        }

        private void txtPesquisa_TextChanged(object sender, EventArgs e)
        {
            // TextChanged can fire before Load has created dvClientes.
            if (dvClientes != null)
                Filtra();
        }

        private void Escolhe()
        {
            if (gridClientes.CurrentRow != null)
            {
                // DataBoundItem is the DataRowView, and Row gives the underlying DataRow of the
                // loaded table.
                drRetorno = ((DataRowView)gridClientes.CurrentRow.DataBoundItem).Row;
                Close();
            }
        }

        private void gridClientes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 means the header was double-clicked.
            if (e.RowIndex >= 0)
                Escolhe();
        }

        // Enter e Esc valem tanto na caixa de pesquisa quanto na grade
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // ProcessCmdKey runs before the focused control sees the key, so Enter typed in the
            // search box picks the grid's current row. If the filter leaves no rows, Enter is
            // still consumed and the form stays open.
            if (keyData == Keys.Enter)
            {
                Escolhe();
                return true;
            }

            if (keyData == Keys.Escape)
            {
                drRetorno = null;
                Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
