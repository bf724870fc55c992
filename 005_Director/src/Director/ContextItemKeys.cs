/*
 * Key under which authentication stores its error text in NancyContext.Items.
 */
namespace Director
{
    public struct ContextItemKeys
    {
        public static string AuthError = "autherror";

    }
}
