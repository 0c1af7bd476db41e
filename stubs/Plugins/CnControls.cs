// Stand-in for the CnControls touch-controls plugin: the game only names its namespace.
namespace CnControls
{
}
