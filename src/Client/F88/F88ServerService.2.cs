using RENNOTIA.Client.F88;
using RENNOTIA.Client.SGTeak;
using RENNOTIA.Foundation;
using RENNOTIA.Platform.TeakServer;
using RENNOTIA.Platform.TeakServer.Request;
using RENNOTIA.Services;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
}
