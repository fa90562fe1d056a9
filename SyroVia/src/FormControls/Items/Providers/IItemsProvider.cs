using System;
using System.Threading.Tasks;
using Dalrinor.Protobuf;

namespace SyroVia.FormControls.Items.Providers
{
    /// <summary>
    /// Objects providing items to internal FormControls for use in list controls.
    /// </summary>
    public interface IItemsProvider
    {
        /// <summary>
        /// Load items asynchronously.
        /// </summary>
        /// <param name="controlState">The state of the control, so the provider can load items in scope.</param>
        /// <param name="controlDesign">The design of the control.</param>
        /// <param name="controlData">The data of the control</param>
        /// <param name="itemsControl">The FormControl which consumes the items.</param>
        /// <param name="recordIndexId">The Id of the RecordIndex from which to source data</param>
        /// <param name="userId">The Id of the logged in user the values are associated with</param>
        /// <param name="loadCompleted">Call this action when the data has been completed loaded.</param>
        Task LoadItemsAsync(
            ControlState controlState,
            XControl controlDesign,
            XControlData controlData,
            IItemsControl itemsControl,
            int? recordIndexId,
            Guid userId,
            Action loadCompleted);
    }
}
