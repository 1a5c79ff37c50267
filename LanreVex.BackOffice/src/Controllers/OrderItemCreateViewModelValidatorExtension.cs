/*
 * Provides a validation entry point for order item data whose body adds no errors and leaves
 * ModelState unchanged.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using LanreVex.BackOffice.Models;

    using System.Web.Mvc;

    public static class OrderItemCreateViewModelValidatorExtension
    {
        public static void ValidateOrderCreateInstance(this Controller controller, OrderItemDataViewModel viewModel)
        {
		}
    }
}
