using System.Runtime.CompilerServices;

// The program (its strings and resources are read by InfoPortalEX2) and the tests see the internal classes.
[assembly: InternalsVisibleTo("Ixnomex_AV")]
[assembly: InternalsVisibleTo("Tests")]
