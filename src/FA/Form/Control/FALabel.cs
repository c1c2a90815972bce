/*
 * The program's label: a C1Label subclass that adds nothing of its own.
 */
using C1.Win.C1Input;

namespace FA.Form.Control
{
    public class FALabel : C1Label
    {
    }
}
