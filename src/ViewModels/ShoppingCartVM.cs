/*
 * Pairs the loaded shopping cart with its precomputed total for the cart view.
 */
using webAppCourse.Data.Cart;

namespace webAppCourse.Data.ViewModels
{
    public class ShoppingCartVM
    {
        public ShoppingCart ShoppingCart { get; set; }
        public double ShoppingCartTotal { get; set; }
    }
}
