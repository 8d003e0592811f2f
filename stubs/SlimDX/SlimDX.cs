// Stand-in for the SlimDX namespace of the SlimDX library (DirectX wrapper; not served and
// mixed-mode, so it can't run under Mono on Linux). Only the members the project calls.
namespace SlimDX
{
    /// <summary>The outcome of a device call.</summary>
    public struct Result
    {
        public bool IsFailure;
    }
}
