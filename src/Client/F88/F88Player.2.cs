using SimpleJSON;
using SimpleJSON_Extensions;
using RENNOTIA.Foundation;
using Facebook.Unity;
using SGS.Tools;

namespace RENNOTIA.Client.F88
{
}
