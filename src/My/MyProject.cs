/*
 * Holds one shared Visual Basic ApplicationBase, created once when the class is first used and
 * returned by Application on every read.
 */
namespace cspClickCrypt.My
{
    internal static class MyProject
    {
        private static readonly global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase m_Application = new global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase();

        internal static global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase Application
        {
            get
            {
                return m_Application;
            }
        }
    }
}
