using System.Collections.Generic;
using System.ComponentModel;
using LedshowYQ.Utils;

namespace LedshowYQ.Tests
{
    /// <summary>Shared by the tests of the send jobs (CommTests, SecondGenTests).</summary>
    static class CommHelpers
    {
        /// <summary>
        /// Gives the main form the worker in which its send jobs run, as the form's Load makes it
        /// (the started program shows the form; ProgramStart does not); the worker it had, to put back.
        /// </summary>
        public static BackgroundWorker UseMainFormWorker()
        {
            BackgroundWorker worker = ProgramStart.MainWindow().bgWorker;
            GobalData.MainForm.bgWorker = worker ?? new BackgroundWorker();
            return worker;
        }

        /// <summary>The main form's group jobs, whose notices (progress and message) go to the list, as the form shows them.</summary>
        public static GroupSetupUtils Setup(List<string> notices)
        {
            GroupSetupUtils setup = new GroupSetupUtils();
            setup.CommShowNoticeMessage += (id, ip, message, progress, info) => notices.Add(progress + " " + message);
            return setup;
        }
    }
}
