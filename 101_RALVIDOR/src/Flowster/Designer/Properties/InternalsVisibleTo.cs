// The Designer's REST client services are internal; its tests (tests/Designer.Tests) call them as
// the windows do.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Designer.Tests")]
