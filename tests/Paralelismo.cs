// O Windows Forms do Mono (X11) derruba o processo (SIGSEGV) quando testes de telas rodam em threads paralelas:
// os testes rodam um de cada vez.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
