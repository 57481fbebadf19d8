namespace RENNOTIA.Client.F88
{
}
