using System.Collections.Generic;
using Newtonsoft.Json;

namespace LinkwareCloud
{
    /// <summary>
    /// One user for cloud services.  Could be an approved user without
    /// established organizations, or one with pre-established organizations.
    /// </summary>
    public class CloudUser
    {
        public string id;                   // User's id
        public string remember_token;
        public CloudPersona[] personas;     // Available optional organizations to log into.  null of none

        // Ts of s acceptance info, may not be available
        public CloudToSSInfo tos;

        /// <summary>
        /// If this user has organizations, return an iterator that 
        /// returns only valid ones.
        /// </summary>
        public System.Collections.IEnumerable ValidPersonaIterator()
        {
            // A null personas array yields an empty sequence, so every count and lookup below
            // treats it like no organizations.
            if (personas == null)
                yield break;

            foreach (var persona in personas)
            {
                // Personas without an organization or not enabled are skipped, so positions here
                // differ from positions in the raw personas array.
                if (persona.organization != null && persona.Enabled)
                    yield return persona;
            }
        }

        public CloudPersona Persona(int i)
        {
            // The bound check uses the raw array length, but the index counts only valid personas;
            // an index past the valid count falls through to null below.
            if (!HasOrganizations || i < 0 || i >= personas.Length)
                return null;

            // Cursor counts valid personas only, so index 0 is the first enabled persona with an
            // organization, not personas[0].
            int cursor = 0;
            foreach (CloudPersona persona in ValidPersonaIterator())
            {
                if (cursor == i)
                    return persona;

                cursor++;
            }

            return null;
        }

        public bool HasOrganizations
        {
            get
            {
                // True even when every persona is disabled; use HasValidOrganizations to know
                // whether any can be chosen.
                return (personas != null && personas.Length > 0);
            }
        }

        /// <summary>
        /// Count of valid, enabled organization count
        /// </summary>
        public int ValidOrganizationCount
        {
            get 
            {
                int ct = 0;
                // Walks the whole iterator on each read, so callers looping over this property
                // repeat the scan.
                foreach (CloudPersona p in ValidPersonaIterator())
                {
                    ct++;
                }
                return ct;
            }
        }

        /// <summary>
        /// Specified organizations and it has valid ones
        /// </summary>
        public bool HasValidOrganizations
        {
            get
            {
                return (ValidOrganizationCount > 0);
            }
        }

        /// <summary>
        /// Specified organizations and it has more than one valid one
        /// </summary>
        public bool HasMultipleValidOrganizations
        {
            get
            {
                return (ValidOrganizationCount > 1);
            }
        }

        /// <summary>
        /// Returns a list of the enabled organizations.  Empty if none.
        /// </summary>
        public List<string> ValidOrganizationList
        {
            get
            {
                List<string> organizationList = new List<string>();
                foreach (CloudPersona persona in ValidPersonaIterator())
                {
                    // List order matches the valid-persona order used by Persona,
                    // GetOrganizationID and FindOrganizationIndex, so a list position can be
                    // passed to them directly.
                    organizationList.Add(persona.organization.name);
                }
                return organizationList;
            }
        }

        /// <summary>
        /// Return list index of the org with the specified id
        /// </summary>
        public int FindOrganizationIndex(string orgID)
        {
            int i = 0;
            foreach (CloudPersona persona in ValidPersonaIterator())
            {
                // Ordinal, case-sensitive comparison; a null orgID never matches a non-null id.
                if (persona.organization.id == orgID)
                    return i;
                i++;
            }

            // -1 when the id is absent or there are no valid personas.
            return -1;
        }

        /// <summary>
        /// Returns the organization id of an entry in the api's parsed list
        /// </summary>
        public string GetOrganizationID(int i)
        {
            // Same indexing rule as Persona: the index counts valid personas, and an out-of-range
            // index gives an empty string rather than null.
            if (!HasOrganizations || i < 0 || i >= personas.Length)
                return "";
            int cursor = 0;
            foreach (CloudPersona persona in ValidPersonaIterator())
            {
                if (cursor == i)
                    return persona.organization.id;
                cursor++;
            }
            return "";
        }

        /// <summary>
        /// Ts of s document is known to be old so it must be accepted again.
        /// False if no ts of s info is available.
        /// </summary>
        public bool TermsOfServiceNeedsAccepting
        {
            get
            {
                if (tos == null)
                    return false;

                // Missing acceptance info is read as nothing to accept.
                return tos.needs_update;
            }
        }

        /// <summary>
        /// Current version of ts of s document, or zero if unavailable
        /// </summary>
        public int TermsOfServiceVersion
        {
            get
            {
                if (tos == null)
                    return 0;

                return tos.current_version;
            }
        }

        /// <summary>
        /// Url to hit to remove ts of s acceptance.  Empty if none.
        /// </summary>
        public string TosRemoveAcceptanceUrl
        {
            get
            {
                if (tos == null || tos.acceptance == null)
                    return "";
                // May still be null if the service sent an acceptance object without an href.
                return tos.acceptance.href;
            }
        }
    }
}
