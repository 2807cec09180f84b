using System.Runtime.CompilerServices;

// The tests reach ExamLauncher's start-up state (internal) to open the main window behind the licence check.
[assembly: InternalsVisibleTo("Tests")]
