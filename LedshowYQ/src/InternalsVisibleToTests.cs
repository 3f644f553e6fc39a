// The tests (assembly LedshowYQ.Tests) drive the program's internal members, as the program itself does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("LedshowYQ.Tests")]
