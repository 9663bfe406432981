/*
 * Moves a display name or info element one step up or down within its category by swapping order
 * indexes with its nearest neighbour. Both entity sets for the category are loaded and merged into
 * one dynamic list. The list is then sorted and renumbered from zero, and the swap is saved
 * through the shared context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
		#region Utilities

		/// <summary>
		/// Returns the SaveChangesAsync result when a swap happens. Returns -1 for an unhandled
		/// type, an item that isn't found, or an item with no neighbour in the chosen direction.
		/// </summary>
		public async Task<int> MoveUpDownGenericObject(GenericMoveUpDownObject moveObject)
		{
			try
			{
				switch (moveObject.ObjectType)
				{
					case GenericMoveType.DisplayName:
					case GenericMoveType.InfoElement:
					{
						// Get all infoelements and filenames in same category
						var allDisplayNamesInCategory = await _flowsterContext.WfDisplayName.Where(o => o.IdCategory == moveObject.ParentId).ToListAsync();
						var allInfoElements = await _flowsterContext.InfoElement.Where(x => x.CategoryId == moveObject.ParentId).ToListAsync();

						List<dynamic> allObjects = new List<dynamic>();
						allObjects.AddRange(allDisplayNamesInCategory);
						allObjects.AddRange(allInfoElements);

						// Ties in order index are broken by name, so the renumbering below gives a
						// stable order.
						allObjects = allObjects.OrderBy(x => x is WfDisplayName ? ((WfDisplayName)x).OrderIndex : ((InfoElement)x).OrderIndex).ThenBy(x => x is WfDisplayName ? x.DisplayName : x.Name).ToList();

						// Assign new index values so we have no duplicates
						var counter = 0;
						allObjects.ForEach(o =>
						{
							// Renumbering gives each item its own index. For example, indexes 5, 5
							// and 9 become 0, 1 and 2, so moving the third item up swaps indexes 2
							// and 1.
							o.OrderIndex = counter++;
						});
						// Get the item we are moving around in the hierarchy
						dynamic currentItem;
						if (moveObject.ObjectType == GenericMoveType.DisplayName)
						{
							// The type check is needed because a display name and an info element
							// may share an Id.
							currentItem = allObjects.FirstOrDefault(o => o.Id == moveObject.ObjectId && o is WfDisplayName);
						}
						else
						{
							currentItem = allObjects.FirstOrDefault(o => o.Id == moveObject.ObjectId && o is InfoElement);
						}

						if (currentItem != null)
						{
							dynamic otherObject = null;
							if (moveObject.MoveUp)
							{
								// Get other item that will be swapped with this
								otherObject = allObjects.OrderByDescending(o => o.OrderIndex).FirstOrDefault(o => o.OrderIndex < currentItem.OrderIndex);
							}
							else
							{
								// Get other item that will be swapped with this
								otherObject = allObjects.OrderBy(o => o.OrderIndex).FirstOrDefault(o => o.OrderIndex > currentItem.OrderIndex);

							}

							if (otherObject != null)
							{
								// Swap the order indexes
								int? tempIndex = currentItem.OrderIndex;
								currentItem.OrderIndex = otherObject.OrderIndex;
								otherObject.OrderIndex = tempIndex;

								// Save
								return await _flowsterContext.SaveChangesAsync();
							}
						}

						break;
					}
				}
				
			}
			catch (Exception ex)
			{
				// The exception is logged with the method name and then rethrown to the caller.
				await _loggingService.LogException($"{nameof(MoveUpDownGenericObject)}()", ex);
				throw ex;
			}

			return -1;
		}

		#endregion
	}
}
