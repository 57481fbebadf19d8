using RENNOTIA.Client.F88.Services.SlotService;

namespace RENNOTIA.Client.F88
{

}
