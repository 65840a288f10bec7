/*
 * Holds the position, size, appearance and option settings of one report column, with attributes
 * that describe each property for a property grid, and flattens them into a pipe-separated string.
 * Tipo_dados gates two options: CriarGrafico and Totalizador accept Sim only when it names one of
 * five numeric .NET types, and turning CriarGrafico on also turns Totalizador on. Both setters
 * read Tipo_dados, whose getter trims the backing field, so Tipo_dados has to be assigned before
 * either of them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MonitoracaoSAT.classes
{
    public class CampoRelatorioCrystal
    {
        #region Propriedades
        public enum e_Alinhamento { esquerda, centro, direita }


        private decimal _largura;
        /// <summary>
        /// Category groups properties under Posição, Aparência or Opções in a property grid, and
        /// Description supplies the help text shown there.
        /// </summary>
        [DescriptionAttribute("Define a largura do campo"), CategoryAttribute("Posição")]
        public decimal Largura
        {
            get { return _largura; }
            set { _largura = value; }
        }
        private decimal _altura;
        [DescriptionAttribute("Define a altura do campo"), CategoryAttribute("Posição")]
        public decimal Altura
        {
            get { return _altura; }
            set { _altura = value; }
        }

        private decimal _Topo;
        /// <summary>
        /// ReadOnly(true) keeps Topo visible in a property grid but not editable there; code can
        /// still assign it through the public setter.
        /// </summary>
        [DescriptionAttribute("Define a posição vertical"), CategoryAttribute("Posição"), ReadOnly(true)]
        public decimal Topo
        {
            get { return _Topo; }
            set { _Topo = value; }
        }

        private decimal _Esquerda;
        [DescriptionAttribute("Define posição orizontal"), CategoryAttribute("Posição"), ReadOnly(true)]
        public decimal Esquerda
        {
            get { return _Esquerda; }
            set { _Esquerda = value; }
        }



        private Color _CorFonte;

        [DescriptionAttribute("Define a cor da fonete do campo"), CategoryAttribute("Aparência")]
        public Color CorFonte
        {
            get { return _CorFonte; }
            set { _CorFonte = value; }
        }

        private Font _Fonte;
        [DescriptionAttribute("Define a fonte"), CategoryAttribute("Aparência")]
        public Font Fonte
        {
            get { return _Fonte; }
            set { _Fonte = value; }
        }

        private string _NomeColuna;
        [DescriptionAttribute("Define o texto"), CategoryAttribute("Opções")]
        public string NomeColuna
        {
            get { return _NomeColuna; }
            set { _NomeColuna = value; }
        }


        private string _Tipo_dados;
        /// <summary>
        /// Browsable(false) hides this from a property grid entirely. It holds a .NET type name
        /// such as System.Int32, which decides whether CriarGrafico and Totalizador may be Sim.
        /// </summary>
        [DescriptionAttribute("Tipo de dados no dataset"), CategoryAttribute("Outros"), ReadOnly(true), Browsable(false)]
        public string Tipo_dados
        {
            // Trimming on both get and set lets a padded name like " System.Decimal " still match
            // the numeric checks; a null backing field makes this getter throw.
            get { return _Tipo_dados.Trim(); }
            set { _Tipo_dados = value.Trim(); }
        }
        private string _Filtro;
        [DescriptionAttribute("Define o filtro"), CategoryAttribute("Opções"), ReadOnly(true)]
        public string Filtro
        {
            get { return _Filtro; }
            set { _Filtro = value; }
        }

        private string _NomeInterno;
        [DescriptionAttribute("Nome do campo"), CategoryAttribute("Opções"), ReadOnly(true), Browsable(false)]
        public string NomeInterno
        {
            get { return _NomeInterno; }
            set { _NomeInterno = value; }
        }

        private CrystalFuncoes.SimNao _QuebrarLinha;
        [DescriptionAttribute("Quebra o texto para a linha de baixo"), CategoryAttribute("Opções")]
        public CrystalFuncoes.SimNao QuebrarLinha
        {
            get { return _QuebrarLinha; }
            set { _QuebrarLinha = value; }
        }
        

        private CrystalFuncoes.SimNao _CriarGrafico;
        [DescriptionAttribute("Exibe o gráfico na tela"), CategoryAttribute("Opções")]
        public CrystalFuncoes.SimNao CriarGrafico
        {
            get { return _CriarGrafico; }
            set { 
                // Only these five type names count as numeric. For any other type, such as
                // System.String, the setter quietly stores Não and shows no message.
                if (Tipo_dados == "System.Double" || Tipo_dados == "System.Decimal" || Tipo_dados == "System.Int16" || Tipo_dados == "System.Int32" || Tipo_dados == "System.Int64")
                {
                    // Goes through the Totalizador setter, which accepts Sim because the same
                    // numeric check has already passed, so switching the chart on always switches
                    // the total on too. Setting Não leaves Totalizador as it was.
                    if (value == CrystalFuncoes.SimNao.Sim) Totalizador = CrystalFuncoes.SimNao.Sim;
                    _CriarGrafico = value; 
                }
                else
                    _CriarGrafico = CrystalFuncoes.SimNao.Não;
            }
        }

        public enum eTiposGrafico { Area, Barras, Calibre, Funil, Linhas, Radar, Rosca, SuperFicie3D, Torta }

        private eTiposGrafico _TipoGrafico;
        [DescriptionAttribute("Tipo do Gráfico"), CategoryAttribute("Opções")]
        public eTiposGrafico TipoGrafico
        {
            get { return _TipoGrafico; }
            set { _TipoGrafico = value; }
        }

        
        private e_Alinhamento _Alinhamento;
        [DescriptionAttribute("Coloca o alinhamento"), CategoryAttribute("Aparência")]
        public e_Alinhamento Alinhamento
        {
            get { return _Alinhamento; }
            set { _Alinhamento = value; }
        }

      
        private CrystalFuncoes.SimNao _Totalizador;
        [DescriptionAttribute("Totaliza o campo no final do relatorio"), CategoryAttribute("Opções")]
        public CrystalFuncoes.SimNao Totalizador
        {
            get { return _Totalizador; }
            set {
                // Same five type names as in CriarGrafico; the two lists must stay in step for the
                // chart and total rules to agree.
                if (Tipo_dados == "System.Double" || Tipo_dados == "System.Decimal" || Tipo_dados == "System.Int16" || Tipo_dados == "System.Int32" || Tipo_dados == "System.Int64")
                    _Totalizador = value; 
                else
                { 
                    // For a non-numeric type Não is accepted silently, while Sim is refused: both
                    // flags are reset and an error dialog is shown.
                    if (value == CrystalFuncoes.SimNao.Sim)
                    {
                        _Totalizador = CrystalFuncoes.SimNao.Não;
                        // Assigns the field directly; going through CriarGrafico would reach the
                        // same Não for a non-numeric type.
                        _CriarGrafico = CrystalFuncoes.SimNao.Não;
                        // MessageBox.Show is modal, so assigning Sim from code to a text column
                        // also blocks on this dialog until it is dismissed.
                        MessageBox.Show("Valos válido somente para número!", "Erro", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    else
                    {
                        _Totalizador = value;
                    }
                }
            }
        }


        
        private CrystalFuncoes.SimNao _AgruparCampo;
        [DescriptionAttribute("Agrupa o campo"), CategoryAttribute("Opções")]
        public CrystalFuncoes.SimNao AgruparCampo
        {
            get { return _AgruparCampo; }
            set { _AgruparCampo = value; }
        }

        #endregion

        public override string ToString()
        {
            // Writes Name=value pairs separated by |. Colors are written as decimal A-R-G-B
            // components, so opaque red gives CorFonte=255-255-0-0. Decimals use the current
            // culture, so 10.5 may appear as 10,5. Fonte must be non-null and Tipo_dados assigned,
            // or this throws.
            return "Largura=" + Largura.ToString() + "|"
                    + "Altura=" + Altura + "|"
                    + "Topo=" + Topo + "|"
                    + "Esquerda=" + Esquerda + "|"
                    + "CorFonte=" + CorFonte.A + "-" + CorFonte.R + "-" + CorFonte.G + "-" + CorFonte.B + "|"
                    + "Fonte_name=" + Fonte.Name + "|"
                    + "Fonte_size=" + Fonte.Size + "|"
                    + "NomeColuna=" + NomeColuna + "|"
                    + "Filtro=" + Filtro + "|"
                    + "NomeInterno=" + NomeInterno + "|"
                    + "QuebrarLinha=" + QuebrarLinha + "|"
                    + "Alinhamento=" + Alinhamento + "|"
                    + "Totalizador=" + Totalizador.ToString() + "|"
                    + "TipoDado=" + Tipo_dados + " | "
                    + "Agrupar=" + AgruparCampo.ToString()
                    + "|CriarGrafico=" + CriarGrafico.ToString() + "|"
                    + "TipoGrafico=" + TipoGrafico.ToString() + "|";
        }
    }
}
