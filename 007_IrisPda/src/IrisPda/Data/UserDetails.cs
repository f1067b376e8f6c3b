/*
 * Holds the logged-in user as a process-wide singleton: InitInstance builds it once from the
 * user's initials, name and role-access rows, Instance hands it out, and DisposeInstance clears it
 * so another user can be loaded. Role rows are folded into per-area RoleAccess levels that all
 * start at None. The Has...Permission methods grant a request when its level is at or below the
 * stored level, so larger RoleAccess values mean more access.
 */
using System;
using System.Collections.Generic;

namespace IrisPda.Data
{
    #region IrisFat User data

    public class UserDetails
    {
        /// <summary>
        /// Throws rather than returning null when no user is loaded, so InitInstance must run
        /// first.
        /// </summary>
        public static UserDetails Instance
        {
            get
            {
                if (m_Instance == null)
                    throw new Exception("Userdetails has not been loaded. Illigal operation");
                return m_Instance;
            }
        }
        // Normally should not be needed, but needed during some tests when the PDA is not exited but we need to start with a new user
        public static void DisposeInstance()
        {
            if (m_Instance != null)
            {
                m_Instance = null;
            }
        }

        /// <summary>
        /// Throws if a user is already loaded, so DisposeInstance must be called before loading
        /// another.
        /// </summary>
        public static void InitInstance(string _userInit, string _userName, UserRoleAccess_Resultset _userAccess)
        {
            if (m_Instance != null)
                throw new Exception("UserDetails.Instance is already initilized. Cannot proceed");
            m_Instance = new UserDetails();
            m_Instance.InitUser(_userInit, _userName, _userAccess);
        }

        /// <summary>
        /// Expects _userAccess to sit on a row. It consumes consecutive rows while PersInit equals
        /// the trimmed initials, and stops at the first row for another person or when Read returns
        /// false. Initials equal to "Guest" in any letter case mark a guest.
        /// </summary>
        private void InitUser(string _userInit, string _userName, UserRoleAccess_Resultset _userAccess)
        {
            m_Userinit = _userInit.Trim();
            m_Username = _userName.Trim();
            m_Guest = String.Compare(m_Userinit, "Guest", true) == 0;
            while (_userAccess.PersInit.Equals(m_Userinit))
            {
                AppendClassAccess(_userAccess.AccLevel, _userAccess.Class, _userAccess.ValidFrom, _userAccess.ValidTo);
                if (!_userAccess.Read())
                    return;
            }
        }

        /// <summary>
        /// Raises the accession, item and image levels together, but only when the new level
        /// exceeds the current accession level, so a lower row never reduces them.
        /// </summary>
        private void AppendAccessionAccess(int _accLevel)
        {
            if (_accLevel > (int)m_AccessionAccess)
            {
                m_AccessionAccess = (RoleAccess)_accLevel;
                m_AccessionItemsAccess = (RoleAccess)_accLevel;
                m_TaxonImageAccess = (RoleAccess)_accLevel;
            }
        }

        /// <summary>
        /// Unlike the Append methods, the Adjust methods overwrite one level outright and can lower
        /// it, so the result depends on row order. For example, a CollForm row followed by a lower
        /// CollForm.Item row leaves item access at the lower level, while the reverse order lets
        /// the CollForm row raise it again.
        /// </summary>
        private void AdjustAccessionDetailAccess(int _accLevel)
        {
            m_AccessionAccess = (RoleAccess)_accLevel;
        }

        private void AdjustAccessionItemAccess(int _accLevel)
        {
            m_AccessionItemsAccess = (RoleAccess)_accLevel;
        }

        private void AdjustAccessionImagesAccess(int _accLevel)
        {
            m_TaxonImageAccess = (RoleAccess)_accLevel;
        }

        private void AppendTaskAccess(int _accLevel)
        {
            if (_accLevel > (int)m_TaskAccess)
            {
                m_TaskAccess = (RoleAccess)_accLevel;
            }
        }

        private void AppendInspectionAccess(int _accLevel)
        {
            if (_accLevel > (int)m_InspectionAccess)
            {
                m_InspectionAccess = (RoleAccess)_accLevel;
            }
        }

        /// <summary>
        /// Ignores rows whose validity window does not include the current time; both bounds count
        /// as inside. Class names match case-sensitively, "*" raises all three areas, and
        /// unrecognised names are ignored.
        /// </summary>
        private void AppendClassAccess(int _accLevel, string _className, DateTime _validFrom, DateTime _validTo)
        {
            if (_validFrom > DateTime.Now || _validTo < DateTime.Now)
                return;
            if (_className.Equals("WinApp.Forms.CollForm"))
                AppendAccessionAccess(_accLevel);
            else if (_className.Equals("WinApp.Forms.CollTaskForm"))
                AppendTaskAccess(_accLevel);
            else if (_className.Equals("WinApp.Forms.CollInspForm"))
                AppendInspectionAccess(_accLevel);
            else if (_className.Equals("*"))
            {
                AppendAccessionAccess(_accLevel);
                AppendTaskAccess(_accLevel);
                AppendInspectionAccess(_accLevel);
            }
            else if (_className.Equals("WinApp.Forms.CollForm.Detail"))
                AdjustAccessionDetailAccess(_accLevel);
            else if (_className.Equals("WinApp.Forms.CollForm.Item"))
                AdjustAccessionItemAccess(_accLevel);
            else if (_className.Equals("WinApp.Forms.CollForm.Image"))
                AdjustAccessionImagesAccess(_accLevel);
        }

        /// <summary>
        /// Sets each level directly from an integer through Enum.ToObject, with no keep-the-highest
        /// rule. The cultivation value goes to the accession item level, and the image level keeps
        /// its default.
        /// </summary>
        private void InitUser(string _userInit, string _userName,
            int _AccessionAccess, int _CultivationAccess, int _TaskAccess, int _InspectionAccess)
        {
            m_Userinit = _userInit.Trim();
            m_Username = _userName.Trim();
            m_Guest = String.Compare(m_Userinit, "Guest", true) == 0;
            m_AccessionAccess = (RoleAccess)Enum.ToObject(typeof(RoleAccess), _AccessionAccess);
            m_AccessionItemsAccess = (RoleAccess)Enum.ToObject(typeof(RoleAccess), _CultivationAccess);
            m_TaskAccess = (RoleAccess)Enum.ToObject(typeof(RoleAccess), _TaskAccess);
            m_InspectionAccess = (RoleAccess)Enum.ToObject(typeof(RoleAccess), _InspectionAccess);
        }
        public String UserInit { get { return m_Userinit; } }
        public String UserName { get { return m_Username; } }
        public bool IsGuest { get { return m_Guest; } }
        public RoleAccess AccessionAccess { get { return m_AccessionAccess; } }
        public RoleAccess AccessionItemAccess { get { return m_AccessionItemsAccess; } }
        public RoleAccess TaxonImageAccess { get { return m_TaxonImageAccess; } }
        public RoleAccess TaskAccess { get { return m_TaskAccess; } }
        public RoleAccess InspectionAccess { get { return m_InspectionAccess; } }

        public bool HasAccessionPermission(RoleAccess _RequestedAccess)
        {
            return _RequestedAccess <= AccessionAccess;
        }
        public bool HasCultivationPermission(RoleAccess _RequestedAccess)
        {
            return _RequestedAccess <= AccessionItemAccess;
        }
        public bool HasTaxonImagesPermission(RoleAccess _RequestedAccess)
        {
            return _RequestedAccess <= TaxonImageAccess;
        }
        public bool HasTaskPermission(RoleAccess _RequestedAccess)
        {
            return _RequestedAccess <= TaskAccess;
        }
        public bool HasInspectionPermission(RoleAccess _RequestedAccess)
        {
            return _RequestedAccess <= InspectionAccess;
        }
        /// <summary>
        /// True when either the task level or the inspection level meets the request.
        /// </summary>
        public bool HasEventPermission(RoleAccess _RequestedAccess)
        {
            if (HasTaskPermission(_RequestedAccess) ||
                HasInspectionPermission(_RequestedAccess))
                return true;
            return false;
        }
        private String m_Userinit = String.Empty;
        private String m_Username = String.Empty;
        private bool m_Guest = false;
        private RoleAccess m_AccessionAccess = RoleAccess.None;
        private RoleAccess m_AccessionItemsAccess = RoleAccess.None;
        private RoleAccess m_TaskAccess = RoleAccess.None;
        private RoleAccess m_InspectionAccess = RoleAccess.None;
        private RoleAccess m_TaxonImageAccess = RoleAccess.None;
        private static UserDetails m_Instance = null;
    }
    #endregion
}
