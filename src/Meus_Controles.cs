using System.Windows.Forms;

// Os controles da biblioteca Meus_Controles: cada um deriva do controle padrão, sem membros próprios.
namespace Meus_Controles
{
    public class Form_pai2 : Form { }

    public class GroupBoxCustom : GroupBox { }

    public class Button_2 : Button { }

    public class BotaoGrad2 : Button { }

    public class Grid3 : DataGridView { }

    public class TextBox_global : TextBox { }

    public class TextBox_Monetario : TextBox { }
}
