/*
 * Declares a Form subclass with no members of its own.
 */
using System.Windows.Forms;

namespace SCU
{
    public class Form_UpdateRemind : Form
    {
    }
}
