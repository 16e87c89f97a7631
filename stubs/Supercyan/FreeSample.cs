// Stand-in for Supercyan's free sample character pack: the scripts import its namespace and use none of its types.
namespace Supercyan.FreeSample { }
