/*
 * Builds ListView groups with centred headers and two-column items (field, value); CriaItem
 * attaches each item to a group made by CriaGrupo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MonitoracaoSAT.classes
{
    public class CriandoItensListView
    {
        public ListViewGroup CriaGrupo(string nome)
        {
            ListViewGroup grupo = new ListViewGroup();
            grupo.Header = nome;
            // The name is "grp", then the header without spaces, then the current minutes and
            // seconds; "Dados Gerais" at minute 07, second 09 gives grpDadosGerais0709.
            grupo.Name = "grp" + nome.Replace(" ", "") + DateTime.Now.ToString("mmss");
            grupo.HeaderAlignment = HorizontalAlignment.Center;

            return grupo;
        }

        public ListViewItem CriaItem(string campo, string valor, ListViewGroup grupo, Color Forecolor, object tag)
        {
            ListViewItem itm = new ListViewItem(new string[] { campo, valor }, -1);
            itm.ForeColor = Forecolor;
            itm.Group = grupo;
            itm.Tag = tag;
            return itm;
        }
    }
}
