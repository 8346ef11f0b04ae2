/*
 * Starts the program with a list window built from the Shippers editor type.
 */
using System;
using System.Windows.Forms;

namespace Shippers {

public class Program {
[STAThread]
public static void Main() {
     Application.Run(new PsgBase.ViewGrid(typeof(Shippers)));
}
}
}
