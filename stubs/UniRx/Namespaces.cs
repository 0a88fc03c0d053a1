// Replacement for UniRx, written from this game's calls: the UniRx.Triggers and UniRx.Diagnostics namespaces the code imports.
namespace UniRx.Triggers
{
    internal static class TriggersNamespace
    {
    }
}

namespace UniRx.Diagnostics
{
    internal static class DiagnosticsNamespace
    {
    }
}
