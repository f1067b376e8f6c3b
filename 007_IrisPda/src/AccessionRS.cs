/*
 * Declares an empty public class AccessionRS with no members or state.
 */
using System.Windows.Forms;

public class AccessionRS
{
}
