/*
 * Holds report-wide settings with attributes that describe them for a property grid: the default
 * field color, the header and title colors, the default font, line wrapping, and category, user
 * and creator texts. ToString flattens only the three colors, the font and Quebrar_linha into
 * Name=value pairs separated by |, in the same style as CampoRelatorioCrystal. Categoria, Usuario
 * and CriadoPor are left out of that string.
 */
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace MonitoracaoSAT.classes
{
    public class RelatorioCrystal
    {
        #region Propriedades
        private Color _CorCampos;

        [DescriptionAttribute("Cor da Fonte Padrão"), CategoryAttribute("Aparência")]
        public Color CorCampos
        {
            get { return _CorCampos; }
            set { _CorCampos = value; }
        }



        private Color _CorCabeçalho;

        [DescriptionAttribute("Cor Nome Empresa"), CategoryAttribute("Aparência")]
        public Color CorCabeçalho
        {
            get { return _CorCabeçalho; }
            set { _CorCabeçalho = value; }
        }



        private Font _Fonte;
        [DescriptionAttribute("Fonte Padrão"), CategoryAttribute("Aparência")]
        public Font Fonte
        {
            get { return _Fonte; }
            set { _Fonte = value; }
        }
        

        private Color _CorTitulo;
        [DescriptionAttribute("Cor da Fonte do título do relatório"), CategoryAttribute("Aparência")]
        public Color CorTitulo
        {
            get { return _CorTitulo; }
            set { _CorTitulo = value; }
        }

        
        private CrystalFuncoes.SimNao _Quebrar_linha;
        [DescriptionAttribute("Quebra a linha"), CategoryAttribute("Opções")]
        public CrystalFuncoes.SimNao Quebrar_linha
        {
            get { return _Quebrar_linha; }
            set { _Quebrar_linha = value; }
        }


        
        private string _Categoria;
        [DescriptionAttribute("Categoria do Relatório"), CategoryAttribute("Opções")]
        public string Categoria
        {
            get { return _Categoria; }
            set { _Categoria = value; }
        }


        

        private string _Usuario;
        [DescriptionAttribute("Usuário do Relatório"), CategoryAttribute("Opções")]
        public string Usuario
        {
            get { return _Usuario; }
            set { _Usuario = value; }
        }

              
        
       private string _CriadoPor;
       /// <summary>
       /// ReadOnly(true) shows CriadoPor in a property grid without allowing edits there; code can
       /// still set it.
       /// </summary>
       [DescriptionAttribute("Qual usuário criou o relatório"), CategoryAttribute("Opções"),ReadOnly(true)]
        public string CriadoPor
        {
            get { return _CriadoPor; }
            set { _CriadoPor = value; }
        }
        #endregion

       public override string ToString()
       {
           // Each color is written as decimal A-R-G-B components, for example
           // CorTitulo=255-0-0-255 for opaque blue. Fonte must be set first, because its Name and
           // Size are read and a null font throws.
           return "CorCampos=" + CorCampos.A + "-" + CorCampos.R + "-" + CorCampos.G + "-" + CorCampos.B + "|"
               + "CorCabeçalho=" + CorCabeçalho.A + "-" + CorCabeçalho.R + "-" + CorCabeçalho.G + "-" + CorCabeçalho.B + "|"
               + "CorTitulo=" + CorTitulo.A + "-" + CorTitulo.R + "-" + CorTitulo.G + "-" + CorTitulo.B + "|"
               + "Fonte_name=" + Fonte.Name + "|"
               + "Fonte_size=" + Fonte.Size + "|"
               + "Quebrar_linha=" + Quebrar_linha + "|";
               

       }
    }
}
