/*
 * Media side of a pick'em bonus. Each Play method takes a time and returns a float.
 * ShouldPickAgain decides from a winning ID whether another pick follows.
 */
namespace RENNOTIA.Foundation.Slot
{
  public interface IPickemBonusMediaController
  {
    void Update();
    void Draw();
    void ResetGFX();
    float PlayIntro(float fTime);
    float PlayActivateButtons(float fTime);
    float PlayShowPicked(float fTime, int iWinningID);
    float PlayShowUnpicked(float fTime);
    float PlayOutro(float fTime);
    float PlayPayAndLeave(float fTime);

    void DeInit();
    bool ShouldPickAgain(int iWinningID);
  }
}
