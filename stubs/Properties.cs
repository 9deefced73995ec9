// The tests read what the stand-ins recorded (URLs opened, achievements, ads shown).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo( "Tests" )]
