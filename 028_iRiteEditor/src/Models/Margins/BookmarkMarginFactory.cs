/*
 * Hands out bookmark margins by calling the delegate it was given.
 */
using System;

namespace iRiteEditor.Models.Margins
{
    /// <summary>
    /// Creates a bookmark margin for each document through the container.
    /// </summary>
    public class BookmarkMarginFactory : IBookmarkMarginFactory
    {
        private readonly Func<IBookmarkMargin> _marginFactory;

        public BookmarkMarginFactory(Func<IBookmarkMargin> marginFactory)
        {
            if (marginFactory == null)
                throw new ArgumentNullException("marginFactory", "marginFactory is null.");
            _marginFactory = marginFactory;
        }

        public IBookmarkMargin CreateBookmarkMargin()
        {
            // Each call invokes the injected delegate, so whether margins are new or shared
            // depends on that delegate.
            return _marginFactory();
        }
    }
}
