/*
 * Looks up named values across the current user's groups. The groups are loaded on the first
 * request, and every value found is cached by the requested name. Each group's Values text is a
 * JSON array of key/value pairs, and the first case-insensitive key match, in group order, wins.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.Localisation;

namespace SyroVia.FormControls {
	internal class GroupValueDataProvider {
		private System.Collections.Generic.IEnumerable<SyroVia.Data.Models.Group> m_Groups;
		private readonly System.Collections.Generic.IDictionary<string, object> m_Cache;

		public GroupValueDataProvider() {
			m_Cache = new System.Collections.Generic.Dictionary<string, object>();
		}

		internal async Task<object> GetValueAsync(string valueName) {
			// The groups load once; afterwards a non-null group list skips the repository.
			if (m_Groups == null) {
				await EnsureGroupsLoadedAsync();
			}

			// The cache is case-sensitive while the match is not, so "Rate" and "rate" are cached
			// separately; misses are never cached, so each miss scans every group again.
			if (m_Cache.TryGetValue(valueName, out var value)) {
				return value;
			}

			foreach (var group in m_Groups.Where(g => g.Values != null)) {
				// The JSON is parsed again for each group on every uncached lookup.
				var pairs = JsonConvert.DeserializeObject<System.Collections.Generic.KeyValuePair<string, object>[]>(group.Values);
				foreach (var pair in pairs) {
					if (string.Equals(pair.Key, valueName, StringComparison.OrdinalIgnoreCase)) {
						LogService.Debug(string.Format(AppResources.GetGroupValueLogMessage, pair.Key, pair.Value, group.Description));
						m_Cache.Add(valueName, pair.Value);
						return pair.Value;
					}
				}
			}

			return null;
		}

		private async Task EnsureGroupsLoadedAsync() {
			var groupRepository = new GroupRepository();
			// The user comes from the current session state.
			m_Groups = await groupRepository.ListForUserIdAsync(SessionStateManager.Current.CurrentUser.UserId);
		}
	}
}
