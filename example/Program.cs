/*
 * Starts Host with an optional argument, then feeds it console lines until quit.
 */
using UnityEngine;

Host.Start(args.Length > 0 ? args[0] : null);
string line;
while (!Application.quitCalled && (line = System.Console.ReadLine()) != null)
{
    Host.Do(line);
}
