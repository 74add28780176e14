/*
 * Abstract base that holds the fields shared by parsed blocks: a numeric type, a name and a block
 * position, each exposed through a plain get/set property, plus a protected parent reference of
 * type Beus.
 */
using System;

namespace Parser
{
  public abstract class BlockXML
    {
        public int Type 
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public string Name 
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public int Position 
        {
            get
            {
                return block_position;
            }
            set
            {
                block_position = value;
            }
        }
    
      /// <summary>
      /// Type and Position start at -1 and Name starts empty until a setter or a derived class
      /// assigns them.
      /// </summary>
      protected int    type       = -1;
      protected string   name     = "";
      protected int    block_position = -1;
      protected Beus parent = null;

      /// <summary>
      /// Being protected, only derived classes can construct a block, and every field keeps its
      /// default.
      /// </summary>
      protected BlockXML()
      {
          
      }
    }
}
