using SimpleJSON;

namespace RENNOTIA.Client.F88
{
}
