/*
 * Two structs with identical fields for a line segment: start and end points, a Quad and a UV
 * rectangle.
 */
namespace RENNOTIA.Foundation.Slot
{
  public struct CompLineSeg
  {
    public PhantomPoint pStart;
    public PhantomPoint pEnd;
    public Quad pPaylineQuad;
    public PhantomRect uvRect;
  }

  public struct CompositeLineSeg
  {
    public PhantomPoint pStart;
    public PhantomPoint pEnd;
    public Quad pPaylineQuad;
    public PhantomRect uvRect;
  }
}
