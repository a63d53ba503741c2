// Stands in for ComponentOne C1SuperTooltip (namespace C1.Win.C1SuperTooltip): of it the program uses
// only C1SuperLabel, with plain text, which a Windows Forms Label shows.
using System.Windows.Forms;

namespace C1.Win.C1SuperTooltip
{
    public class C1SuperLabel : Label
    {
    }
}
