using UnityEngine;
 
namespace RENNOTIA.Foundation
{
} // namespace RENNOTIA.Foundation
namespace RENNOTIA.Foundation.SD
{
}
