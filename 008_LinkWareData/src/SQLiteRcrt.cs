using TesterInterfaceBase;

namespace LinkWareData
{
}
