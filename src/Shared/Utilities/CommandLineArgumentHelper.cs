/*
 * Rebuilds the process's command-line arguments as one string and quotes the path that follows the
 * custom XML file switch. A second property returns the same string with the simulation switch
 * appended when it is not already present.
 */
using System;
using System.Linq;

namespace Shared.Utilities
{
    public static class CommandLineArgumentHelper
    {
        public static String CurrentCommandLineArguments
        {
            get
            {
                var args = string.Empty;
                var list = Environment.GetCommandLineArgs();

                // Index 0 holds the program path, so copying starts at 1 and only the real
                // arguments are copied.
                for (var i = 1; i < list.Length; i++)
                {
                    var arg = list[i];
                    // Example: /xC:\cfg.xml becomes /x"C:\cfg.xml". Every argument, rewritten or
                    // not, is followed by one space.
                    if (list[i].StartsWith("/x"))
                    {
                        //path needs to be enclosed with ' "' for proper anaysis
                        arg = String.Format("{0}\"{1}\"", Constants.CMD_ARG_CUSTOM_XML_FILE, list[i].Substring(2));
                    }
                    args += arg + " ";
                }

                return args;
            }
        }

        public static String CurrentCommandLineArgumentsIncludingSimulation
        {
            get
            {
                var args = CurrentCommandLineArguments;
                var list = Environment.GetCommandLineArgs();
                // Only an exact match counts, so an argument such as /sfoo does not. With no
                // arguments at all the result is just /s.
                var isContain = list.Contains(Constants.CMD_ARG_SIMULATION);

                if (!isContain)
                {
                    args += Constants.CMD_ARG_SIMULATION;
                }

                return args;
            }
        }
    }
}
