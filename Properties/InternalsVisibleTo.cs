// Lets the test assembly reach the program's internal classes.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("FieldTerminal.Tests")]
