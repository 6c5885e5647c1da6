/*
 * Handles the signed-in user's orders and cart: it lists orders, shows the cart with its total,
 * adds or removes a course by id, and turns the cart into an order. The cart object is injected,
 * while course lookups go through ICourseService and order storage through IOrdersService.
 * Complete stores the order before clearing the cart, so the items read at the start are the ones
 * saved.
 */
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using webAppCourse.Data.Cart;
using webAppCourse.Data.Services;
using webAppCourse.Data.ViewModels;

namespace webAppCourse.Controllers
{
    /// <summary>
    /// Every action requires an authenticated user, so the actions read the claims of a signed-in
    /// user.
    /// </summary>
    [Authorize]
    public class OrdersController : Controller
    {
        private readonly ICourseService _courseService;
        private readonly ShoppingCart _shoppingCart;
        private readonly IOrdersService _ordersService;

        public OrdersController(ICourseService courseService, ShoppingCart shoppingCart, IOrdersService ordersService)
        {
            _courseService = courseService;
            _shoppingCart = shoppingCart;
            _ordersService = ordersService;
        }

        public async Task<IActionResult> Index()
        {
            // FindFirstValue returns null when a claim is absent; when the user holds several Role
            // claims, only the first is passed on.
            string userId = User.FindFirstValue(ClaimTypes.NameIdentifier);
            string userRole = User.FindFirstValue(ClaimTypes.Role);

            var orders = await _ordersService.GetOrdersByUserIdAndRoleAsync(userId, userRole);
            return View(orders);
        }

        /// <summary>
        /// The items are read and assigned back onto the cart object before the view model is
        /// built, so the view sees the loaded list through ShoppingCart.ShoppingCartItems.
        /// </summary>
        public IActionResult ShoppingCart()
        {
            var items = _shoppingCart.GetShoppingCartItems();
            _shoppingCart.ShoppingCartItems = items;

            var response = new ShoppingCartVM()
            {
                ShoppingCart = _shoppingCart,
                ShoppingCartTotal = _shoppingCart.GetShoppingCartTotal()
            };

            return View(response);
        }
        /// <summary>
        /// Looks the course up first and adds it only if it exists; an unknown id leaves the cart
        /// unchanged and still redirects to the cart page.
        /// </summary>
        public async Task<IActionResult> AddItem(int id)
        {
            var item = await _courseService.GetCoursID(id);

            if (item != null)
            {
                _shoppingCart.AddItemToCart(item);
            }
            return RedirectToAction(nameof(ShoppingCart));
        }
        /// <summary>
        /// Clearing waits until StoreOrderAsync has finished, so if storing throws, the cart keeps
        /// its items.
        /// </summary>
        public async Task<IActionResult> Complete()
        {
            var items = _shoppingCart.GetShoppingCartItems();

            string userId = User.FindFirstValue(ClaimTypes.NameIdentifier);
            string userEmailAddress = User.FindFirstValue(ClaimTypes.Email);

            await _ordersService.StoreOrderAsync(items, userId, userEmailAddress);
            await _shoppingCart.ClearShoppingCartAsync();

            return View("OrderCompleted");
        }

        /// <summary>
        /// Mirrors AddItem: an unknown id is ignored and the user is sent back to the cart page.
        /// </summary>
        public async Task<IActionResult> RemoveItem(int id)
        {
            var item = await _courseService.GetCoursID(id);

            if (item != null)
            {
                _shoppingCart.RemoveItemFromCart(item);
            }
            return RedirectToAction(nameof(ShoppingCart));
        }
    }
}
