/*
 * Holds one project's settings and tracks edits to them. Most setters compare the new value with
 * the old and, only when it differs, call setIsDirty, which sets IsDirty only while monitoring is
 * on; monitoring starts off, so values set before MonitorOn leave IsDirty false. Situation,
 * DestinationFolder and ProjectType also OR a flag into Changes, whether monitoring is on or not.
 * Callers clear IsDirty and Changes through their setters. ProjectBoard collects distinct messages
 * and is left out of serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.Core
{
    [Serializable]
    public class Project
    {

        /// <summary>
        /// Gate for setIsDirty; toggled only by MonitorOn and MonitorOff.
        /// </summary>
        private bool monitor;

        public Project()
        {
            monitor = false;
            changes = ProjectChanges.None;
            board = new ProjectBoard();
        }

        public void MonitorOn()
        {
            monitor = true;
        }

        public void MonitorOff()
        {
            monitor = false;
        }

        /// <summary>
        /// Changes are recorded by the setters themselves, so with monitoring off Changes can gain
        /// flags while IsDirty stays false.
        /// </summary>
        private void setIsDirty()
        {
            if (monitor)
            {
                isDirty = true;
            }
        }

        private bool isDirty;

        public bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }


        /// <summary>
        /// Accumulates flags with |= and is never cleared here; a caller that acts on the changes
        /// must reset it through the setter.
        /// </summary>
        private ProjectChanges changes;
        public ProjectChanges Changes
        {
            get { return changes; }
            set { changes = value; }
        }


        private string situation;
        public string Situation
        {
            get { return situation; }
            set
            {
                // String comparison by value, so assigning the same text is a no-op, while null to
                // empty string counts as a change.
                if (situation != value)
                {
                    setIsDirty();
                    changes |= ProjectChanges.Situation;
                    situation = value;
                }
            }
        }

        private string destinationFolder;
        public string DestinationFolder
        {
            get { return destinationFolder; }
            set 
            {
                if (destinationFolder != value)
                {
                    setIsDirty();
                    changes |= ProjectChanges.DestinationFolder;
                    destinationFolder = value;
                }
            }
        }


        private string templateFile;
        public string TemplateFile
        {
            get { return templateFile; }
            set 
            {
                if (templateFile != value)
                {
                    setIsDirty();
                    // Marks the project dirty but adds no flag to Changes, unlike Situation and
                    // DestinationFolder.
                    templateFile = value;
                }
            }
        }

        private ProjectType projectType;
        public ProjectType ProjectType
        {
            get { return projectType; }
            set 
            {
                if (projectType != value)
                {
                    setIsDirty();
                    changes |= ProjectChanges.ProjectType;
                    projectType = value;
                }
            }
        }

        /// <summary>
        /// Returns null for any project type other than Sewer or Water.
        /// </summary>
        public string LongProfFileExtension
        {
            get
            {
                switch (ProjectType)
                {
                    case ProjectType.Sewer:
                        return "sxml";
                    case ProjectType.Water:
                        return "vxml";
                    default:
                        return null;
                }
            }
        }
        private string cadaster;
        public string Cadaster
        {
            get { return cadaster; }
            set 
            {
                if (cadaster != value)
                {
                    setIsDirty();
                    cadaster = value;
                }
            }
        }

        private bool cadasters;
        public bool Cadasters
        {
            get { return cadasters; }
            set 
            {
                if (cadasters != value)
                {
                    setIsDirty();
                    cadasters = value;
                }
            }
        }

        private bool useDefaultElevation;
        public bool UseDefaultElevation
        {
            get { return useDefaultElevation; }
            set 
            {
                if (useDefaultElevation != value)
                {
                    setIsDirty();
                    useDefaultElevation = value;
                }
            }
        }

        private double defaultDepth;
        public double DefaultDepth
        {
            get { return defaultDepth; }
            set 
            {
                if (defaultDepth != value)
                {
                    setIsDirty();
                    defaultDepth = value;
                }
            }
        }

        private bool useAlternateTemplate;
        public bool UseAlternateTemplate
        {
            get { return useAlternateTemplate; }
            set 
            {
                if (useAlternateTemplate != value)
                {
                    setIsDirty();
                    useAlternateTemplate = value;
                }
            }
        }

        private string alternateTemplate;
        public string AlternateTemplate
        {
            get { return alternateTemplate; }
            set 
            {
                if (alternateTemplate != value)
                {              
                    setIsDirty();
                    alternateTemplate = value;
                }
            }
        }

        private string dictionaryOfCrossing;
        public string DictionaryOfCrossing
        {
            get { return dictionaryOfCrossing; }
            set 
            {
                if (dictionaryOfCrossing != value)
                {
                    setIsDirty();
                    dictionaryOfCrossing = value;
                }
            } 
        }

        private string dictionaryOfMaterial;
        public string DictionaryOfMaterial
        {
            get { return dictionaryOfMaterial; }
            set 
            {
                if (dictionaryOfMaterial != value)
                {
                    setIsDirty();
                    dictionaryOfMaterial = value;
                }
            }
        }

        private string dictionaryOfAgriculture;
        public string DictionaryOfAgriculture
        {
            get { return dictionaryOfAgriculture; }
            set 
            {
                if (dictionaryOfAgriculture != value)
                {
                    setIsDirty();
                    dictionaryOfAgriculture = value;
                }
            }
        }



        private Operations operations;
        public Operations SelectedOperations
        {
            get { return operations; }
            set 
            {
                // No comparison here: every assignment, even of the same value, marks the project
                // dirty while monitoring is on, and no Changes flag is set.
                setIsDirty();
                operations = value;
            }
        }

        private Precision precision;
        public Precision Precision
        {
            get { return precision; }
            set 
            {
                if (precision != value)
                {
                    setIsDirty();
                    precision = value;
                }
            }
        }

        /// <summary>
        /// Excluded from runtime serialization; a Project restored that way skips the constructor,
        /// so Board is null until assigned.
        /// </summary>
        [NonSerialized]
        private ProjectBoard board;

        public ProjectBoard Board
        {
            get { return board; }
            set { board = value; }
        }
    }

    /// <summary>
    /// Collects distinct messages in insertion order; Add ignores a message already present,
    /// compared by exact string equality.
    /// </summary>
    public class ProjectBoard
    {
        private List<string> board = new List<string>();

        public void Add(string message)
        {
            if (!board.Contains(message))
            {
                board.Add(message);
            }
        }

        public void Clear()
        {
            board.Clear();
        }

        public string[] Messages
        {
            get
            {
                return board.ToArray();
            }
        }

        public bool HasMessage
        {
            // True when at least one message has been added since the last Clear.
            get { return board.Count != 0; }
        }
    }
}
