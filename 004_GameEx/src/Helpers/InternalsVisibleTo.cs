// The tests call the program's internal classes the way the program does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("FrontEnd.Tests")]
