// Stand-in for the Prime31 plug-in (not the plug-in): the scripts only say `using Prime31;`.
namespace Prime31
{
}
