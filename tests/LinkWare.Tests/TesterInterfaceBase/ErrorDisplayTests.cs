/*
 * Checks that an error shown through ThreadErrorSys.Display is counted once, and that later
 * last-error and deferred-error calls neither show it again nor pass it to the summary callback.
 */
using System.Collections.Generic;
using TesterInterfaceBase;
using Xunit;

namespace LinkWare.Tests
{
    public class ErrorDisplayTests
    {
        [Fact]
        public void AnErrorShownOnce_IsNotShownAgainNorListedInTheSummary()
        {
            int shown = 0;
            List<Error> summary = null;
            // The first callback counts displays and answers Continue; summary stays null unless
            // the second callback receives a list.
            ThreadErrorSys errors = new ThreadErrorSys((e, allowIgnore) => { shown++; return ErrResponse.Continue; }, (list, askFirst) => summary = list);

            errors.Display(new Error(ErrorID.FileReadErr, ErrSeverity.NonFatal, ""));
            errors.DisplayLastError();
            errors.DisplayAllDeferedErrors();

            Assert.Equal(1, shown);
            Assert.Null(summary);
        }
    }
}
