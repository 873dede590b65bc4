// Plain stand-in for TesterCicada.CicadaSetups (the tester library is not in the tree; its setup format is shown nowhere).
// It adds nothing to TesterSetups, whose defaults report that no setting is supported.
using TesterInterfaceBase.Communication;

namespace TesterCicada
{
    public class CicadaSetups : TesterSetups
    {
    }
}
