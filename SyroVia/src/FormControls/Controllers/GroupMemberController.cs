/*
 * Enforces radio-button style exclusivity for groups of members. Members are grouped by GroupName,
 * ignoring case. When one member becomes checked, the other members of its group are unchecked and
 * that group's listeners are given the checked member's control scope. Clear empties both the
 * member groups and the listener lists.
 */
using System.Collections.Generic;
using System.Linq;
using SyroVia.FormControls.Items;

namespace SyroVia.FormControls.Controllers
{
    public class GroupMemberController : IGroupMemberController
    {
        private readonly IDictionary<string, IList<IGroupMember>> _groups = new Dictionary<string, IList<IGroupMember>>(System.StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Unlike the groups map, this one uses the default comparer, so listener group names must
        /// match in case to be notified.
        /// </summary>
        private readonly IDictionary<string, IList<ISelectedGroupMemberChangedListener>> _selectedMemberListeners = new Dictionary<string, IList<ISelectedGroupMemberChangedListener>>();

        public GroupMemberController()
        {
        }

        public void Clear()
        {
            _groups.Clear();
            _selectedMemberListeners.Clear();
        }

        public void OnMemberStateChange(IGroupMember groupMember, bool isChecked)
        {
            // Only a change to checked acts; unchecking a member leaves the others alone.
            if (!isChecked)
                return;

            if (!_groups.TryGetValue(groupMember.GroupName, out var members))
                return;

            // Each other member is compared with Equals and has both its control state value and
            // its own state set to false.
            foreach (var member in members.Where(m => !Equals(m, groupMember)))
            {
                member.ControlState.Value=false;
                member.SetState(false, false);
            }

            if (_selectedMemberListeners.TryGetValue(groupMember.GroupName, out var listeners))
            {
                foreach (var listener in listeners)
                {
                    listener.OnSelectedControlScopeChanged(groupMember.ControlState.ControlScope);
                }
            }
        }

        public void RegisterMember(IGroupMember member)
        {
            // Members without a group name are never tracked, so they neither cause nor receive
            // exclusive unchecking.
            if (string.IsNullOrWhiteSpace(member.GroupName))
                return;

            if (!_groups.TryGetValue(member.GroupName, out var members))
            {
                members = new List<IGroupMember>();
                _groups[member.GroupName] = members;
            }
            //A component should only have one instance of ControlState where ControlScope is Root
            if (member.ControlState.ControlScope != ControlScope.Root)
            {
                // For non-Root scopes, a member whose ControlState equals the new one is replaced
                // rather than duplicated. Root-scope members are always appended.
                var existingMember = members.FirstOrDefault(m => Equals(m.ControlState, member.ControlState));
                if (existingMember!=null)
                    members.Remove(existingMember);
            }
            members.Add(member);
        }

        public void RegisterSelectedMemberChangedListener(string groupName, ISelectedGroupMemberChangedListener listener)
        {
            if (!_selectedMemberListeners.TryGetValue(groupName, out var listeners))
            {
                listeners = new List<ISelectedGroupMemberChangedListener>();
                _selectedMemberListeners.Add(groupName, listeners);
            }

            // Nothing prevents duplicates, so a listener registered twice is notified twice.
            listeners.Add(listener);
        }
    }
}
