using UnityEngine;
using SGS.Tools;
using RENNOTIA.Client.F88.Services;

namespace RENNOTIA.Client.F88
{
}
