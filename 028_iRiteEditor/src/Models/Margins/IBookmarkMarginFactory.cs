/*
 * Creates bookmark margin instances without naming a concrete type.
 */
namespace iRiteEditor.Models.Margins
{
    public interface IBookmarkMarginFactory
    {
        IBookmarkMargin CreateBookmarkMargin();
    }
}
