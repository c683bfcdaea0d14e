// Stand-in for the Google Documents client library's Document type. The code only stores and
// returns a Document through a GCHandle; no member of it is called, so it holds nothing.
namespace Google.Documents
{
    internal class Document
    {
    }
}
