/*
 * Holds one entry of a tree of colour data: a node kind, a display name and a reference to a
 * colour library, colour book or colour object. Each constructor stores at most one of these
 * references, then sets Name and Type, leaving the others null.
 */
using System;

namespace telraLor
{
    public class ColorBranchTreeNode
    {
        private NodeType m_type;
        /// <summary>
        /// Starts as an empty string, but every constructor overwrites it with nodeName, which may
        /// be null.
        /// </summary>
        private string m_name = "";
        /// <summary>
        /// Stay null unless the matching constructor or property sets them, so readers must check
        /// for null.
        /// </summary>
        private Zalterix.Object.ColorLibrary m_clib = null;
        private Zalterix.Object.ColorBook m_cbook = null;
        private Zalterix.Object.ColorObject m_cObject = null;

        /// <summary>
        /// Leaves all three colour references null.
        /// </summary>
        public ColorBranchTreeNode(NodeType type, string nodeName)
        {
            Name = nodeName;
            Type = type; 
        }
        public ColorBranchTreeNode(NodeType type, string nodeName, Zalterix.Object.ColorObject cObject)
        {
            CObject = cObject;
            Name = nodeName;
            Type = type;
        }
        public ColorBranchTreeNode(NodeType type, string nodeName, Zalterix.Object.ColorLibrary clib)
        {
            Clib = clib;
            Name = nodeName;
            Type = type;
        }
        public ColorBranchTreeNode(NodeType type, string nodeName, Zalterix.Object.ColorBook cbook)
        {
            CBook = cbook;
            Name = nodeName;
            Type = type;
        }
        /// <summary>
        /// Reads and writes Name, so Label and Name always share the one backing field m_name.
        /// </summary>
        public string Label 
        { 
            get 
            {
                return Name;
            } 
            set
            {
                Name = value;
            }
        }
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
        public NodeType Type
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }
        /// <summary>
        /// The setters do not check the value against Type, so a node's Type and its stored
        /// reference can disagree.
        /// </summary>
        public Zalterix.Object.ColorLibrary Clib
        {
            get
            {
                return m_clib;
            }
            set
            {
                m_clib = value;
            }
        }
        public Zalterix.Object.ColorBook CBook
        {
            get
            {
                return m_cbook;
            }
            set
            {
                m_cbook = value;
            }
        }
        public Zalterix.Object.ColorObject CObject
        {
            get
            {
                return m_cObject;
            }
            set
            {
                m_cObject = value;
            }
        }
    }
}
