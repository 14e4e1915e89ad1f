// Stand-in for the MiniJSON namespace that src/NCMB names in its usings; nothing of it is called.
namespace MiniJSON
{
}
