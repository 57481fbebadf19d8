using SimpleJSON;
using RENNOTIA.Foundation;
using RENNOTIA.Services;
using RENNOTIA.Client.SGTeak;
using UnityEngine;


namespace RENNOTIA.Client.F88.GigyaSocial
{

}
