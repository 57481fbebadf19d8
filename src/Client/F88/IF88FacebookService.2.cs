using UnityEngine;
using RENNOTIA.Services;
using RENNOTIA.Client.SGTeak;
using RENNOTIA.Client.F88.Analytics;
using RENNOTIA.Foundation;
using Facebook.Unity;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
}
