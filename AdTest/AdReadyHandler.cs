/*
 * Signature of AdInfo's AdReady event, which AdDisplay handles.
 */
namespace AdTest
{
    public delegate void AdReadyHandler(object sender, AdReadyArgs e);
}
