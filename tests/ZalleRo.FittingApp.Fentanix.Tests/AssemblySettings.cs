using Xunit;

// WinForms under Mono: the tests that touch controls run one after another, on the one UI thread of UiThread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
