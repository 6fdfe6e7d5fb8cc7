using System.Windows.Controls;

namespace ObreTo.Control
{
    /// <summary>
    /// RadioButton delle opzioni (scelta del registratore telematico)
    /// </summary>
    public class RadioButtonExtended : RadioButton
    {
    }
}
