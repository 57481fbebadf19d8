// The Unity stand-in's frame loop, clock and Resources root are global, as the engine's are: the tests that run the
// client in this process are in the one collection "Resources" and run one at a time. Tests that run the program as a
// child process (HostRun: its own server, port and folders) run beside them and beside each other.
[assembly: Xunit.CollectionBehavior(Xunit.CollectionBehavior.CollectionPerClass)]
