using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarriNix.StickGangWriter.ComponentModel;

namespace GarriNix.StickGangWriter.Setup
{
    /// <summary>
    ///  Operation Area Setting class for the Necel_NewFlow.
    /// </summary>
	public class OperationModeNecelNewFlow : AbstractPropertyHolderBase
	{
		private OperationAreaType operationAreaType;
		private String start;
		private String end;

		private PRMFile parameterFile;
		private SETFile settingFile;

		private int startBlockNo;
		private int endBlockNo;

		/// <summary>
		///  Property of the start address of operation area.
		/// </summary>
		[TypeConverter(typeof(OperationBlockNecelNewFlowTypeConverter))] //For the setting of operationPart							
		[PropertyOrder(1)]
		[CategoryOrder(1)]
		public String Start
		{
			set
			{
				start = value;
                // A value shorter than three characters makes Substring throw in
                // GetBlockNoExtraction; a non-numeric prefix gives block 0.
                startBlockNo = GetBlockNoExtraction(start);
                //add the deny process that start address is bigger than end,  2008/12/8
                if (startBlockNo > endBlockNo)
                {
                    // When start passes end, End is moved to the end entry with the same block
                    // number, so the range stays ordered. The index works because block numbers
                    // run 0,1,2... with step 1.
                    ReadOnlyCollection<String> endBlockCollection = GetEndBlockCollection(1);
                    // Setting End through the property reruns its check, but endBlockNo now equals
                    // startBlockNo, so the two setters do not recurse again.
                    End = endBlockCollection[startBlockNo];
                }
			}
			get { return start; }
		}

		/// <summary>
		/// Property of the end address of operation area.
		/// </summary>
		[TypeConverter(typeof(OperationBlockNecelNewFlowTypeConverter))] //For the setting of operationPart			
		[PropertyOrder(2)]
		[CategoryOrder(1)]
		public String End
		{
			set
			{
				end = value;
				endBlockNo = GetBlockNoExtraction(end);
                //add the deny process that end address is less than start,  2008/12/8
                if (endBlockNo < startBlockNo)
                {
                    ReadOnlyCollection<String> startBlockCollection = GetStartBlockCollection(1);
                    // Mirror of the Start setter: a too-small end pulls Start down to the same
                    // block.
                    Start = startBlockCollection[endBlockNo];
                }                
			}
			get { return end; }
		}
		/// <summary>
		/// Property of the operation area.
		/// </summary>
		[Browsable(false)]
		public OperationAreaType OperationArea
		{
			set
			{
				operationAreaType = value;
				// A device without memory of the current kind keeps its old range, and the
				// read-only flags are left untouched.
				if (GetMemSize() != 0) //DataMemory Size checking
				{
					ReadOnlyCollection<String> startBlockCollection = GetStartBlockCollection(1);
					// The fields are written directly, not through Start/End, so the ordering
					// checks in those setters are not run while the range is reset to the whole
					// area.
					this.start = startBlockCollection[0];
					this.startBlockNo = 0;

					ReadOnlyCollection<String> endBlockCollection = GetEndBlockCollection(1);
					this.end = endBlockCollection[endBlockCollection.Count - 1];
					this.endBlockNo = endBlockCollection.Count - 1;

					//Chip Area
					if (value == OperationAreaType.Chip)
					{
						// In Chip mode the range always covers every block, so the user may not
						// edit it.
						SetReadOnlyProperty("End", true);
						SetReadOnlyProperty("Start", true);
					}
					//Block Area
					else
					{
						SetReadOnlyProperty("End", false);
						SetReadOnlyProperty("Start", false);
					}
				}
			}
			get { return operationAreaType; }
		}

		private int selectedDeviceNo = -1;

		[Browsable(false)]
		public UseBlockType UseBlkType
		{
            get { return (this.useBlkType); }
            set { this.useBlkType = value; }
		}

		[Browsable(false)]
		public int SelectedTargetDeviceNo
		{
			set
			{
				// Changing device resets the range to the full block list of the new device,
				// because old block numbers may not exist there.
				selectedDeviceNo = value;
				if (GetMemSize() != 0) //DataMemory Size checking
				{
					ReadOnlyCollection<String> startBlockCollection = GetStartBlockCollection(1);
					this.start = startBlockCollection[0];
					this.startBlockNo = 0;

					ReadOnlyCollection<String> endBlockCollection = GetEndBlockCollection(1);
					this.end = endBlockCollection[endBlockCollection.Count - 1];
					this.endBlockNo = endBlockCollection.Count - 1;
				}     
			}
			get { return selectedDeviceNo; }
		}

		/// <summary>
		/// Property of the start block number of operation area.
		/// </summary>
		[Browsable(false)]
		public int StartBlockNo
		{
			get { return startBlockNo; }
			set { startBlockNo = value; }
		}

		/// <summary>
		/// Property of the end block number of operation area.
		/// </summary>
		[Browsable(false)]
		public int EndBlockNo
		{
			get { return endBlockNo; }
			set { endBlockNo = value; }
		}

		private UseBlockType useBlkType = UseBlockType.DATA_TYPE;

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public OperationModeNecelNewFlow()
		{
		}

		/// <summary>
		///  Constructor.
		/// </summary>
		///<param name="in_parameterFile">PRMFile class.</param>
		///<param name="in_settingFile">SETFile class.</param>
		/// <param name="mType">UseBlockType.</param>
		internal OperationModeNecelNewFlow(PRMFileNecelNewFlow in_parameterFile, SETFileNecelNewFlow in_settingFile, UseBlockType mType)
		{
			//Area setting
			//Chip Area
			if (in_settingFile.MOD == 0)
			{
				operationAreaType = OperationAreaType.Chip;
			} //Block Area
			else
			{
				operationAreaType = OperationAreaType.Block;
			}

			parameterFile = in_parameterFile;
			settingFile = in_settingFile;
			useBlkType = mType;
			selectedDeviceNo = in_settingFile.SigNo;

			// Goes through the property setter to build the full range and set read-only flags
			// before the saved blocks below overwrite the range.
			OperationArea = operationAreaType;

            //UseProgramBlock
			if (UseBlkType == UseBlockType.PROGRAM_TYPE)
			{
				//Start Area Setting(PSBLOCK)
				ReadOnlyCollection<String> startBlockCollection = GetStartBlockCollection(1);
				// PSBLOCK/PEBLOCK are used as list indexes; a value past the block count throws
				// ArgumentOutOfRangeException. Program blocks are loaded even when GetMemSize is
				// 0, unlike data blocks.
				start = startBlockCollection[in_settingFile.PSBLOCK];

				//Start Area Setting(PSBLOCK)
				startBlockNo = in_settingFile.PSBLOCK;

				//End Area Setting
				ReadOnlyCollection<String> endBlockCollection = GetEndBlockCollection(1);
				end = endBlockCollection[in_settingFile.PEBLOCK];
				endBlockNo = in_settingFile.PEBLOCK;
			}
			else //Data
			{
				if (GetMemSize() > 0)
				{
					//Start Area Setting
					ReadOnlyCollection<String> startBlockCollection = GetStartBlockCollection(1);
					start = startBlockCollection[in_settingFile.DSBLOCK];
					startBlockNo = in_settingFile.DSBLOCK;

					//End Area Setting
					ReadOnlyCollection<String> endBlockCollection = GetEndBlockCollection(1);
					end = endBlockCollection[in_settingFile.DEBLOCK];
					endBlockNo = in_settingFile.DEBLOCK;
				}
			}
		}

		/// <summary>
		///  Returns List which start address where ComboBox can choose.
		/// </summary>
		/// <returns> A reference to an area of memory containing the ComboBoxList of list style.</returns>
		public ReadOnlyCollection<String> GetStartBlockCollection(int step)
		{
			// Builds entries "NNN:AAAAAA" (block number, three digits; start address, six hex
			// digits). A block starts one past the previous block's end address, e.g. end 0x0003FF
			// gives next start "001:000400".
			List<String> startBlock = new List<String>();
			PRMFileNecelNewFlow tmpPRMFile = (PRMFileNecelNewFlow)parameterFile;
			SETFileNecelNewFlow tmpSETFile = (SETFileNecelNewFlow)settingFile;
			SignatureNewFlow sig;
			if (selectedDeviceNo != -1)
			{
				sig = tmpPRMFile.SignatureSetting[selectedDeviceNo];
			}
			else
			{
				sig = tmpPRMFile.SignatureSetting[tmpSETFile.SigNo];
			}
			UInt32[] cells = tmpPRMFile.ProgMemoryBlock;
			UInt32[] data = tmpPRMFile.DataMemoryBlock;
			//Program area
			if (UseBlkType == UseBlockType.PROGRAM_TYPE)
			{
				UInt16 id = sig.PMEMBO;
				// The sum is truncated to UInt16, so an offset plus count above 65535 wraps and
				// the list comes out short or empty.
				UInt16 cells_end = (UInt16) (sig.PMEMBO + sig.PBLOCK);
				UInt16 cells_cnt = id;
				UInt16 block_cnt = 0;
				while (cells_cnt < cells_end)
				{
					if (block_cnt == 0)
					{
						startBlock.Add("000:000000");
					}
					else
					{
						// cells_cnt is at least PMEMBO + 1 here, so the index is the previous
						// block's end address in ProgMemoryBlock.
						UInt32 start_addr = cells[cells_cnt - 1] + 1;
						String tmpStr = block_cnt.ToString("000") + ":" + start_addr.ToString("X6");
						startBlock.Add(tmpStr);
					}
					cells_cnt += (UInt16)step;
					block_cnt += (UInt16)step;
				}
				
			}
			else //Data
			{
				UInt16 id = sig.DMEMBO;
				UInt16 data_end = (UInt16) (sig.DMEMBO + sig.DBLOCK);

				UInt16 data_cnt = id;
				UInt16 block_cnt = 0;
				while (data_cnt < data_end)
				{
					//The first address is the end of the data area minus its size
					if (block_cnt == 0)
					{
						// The first data block starts DMEMSIZE below data[DMEMBO + DBLOCK - 1], the
						// value the comment above calls the end of the data area.
						UInt32 start_addr = (data[sig.DMEMBO + sig.DBLOCK - 1] - sig.DMEMSIZE);
						String tmpStr = "000" + ":" + start_addr.ToString("X6");
						startBlock.Add(tmpStr);
					}
					else //after the 1st address
					{
						UInt32 start_addr = data[data_cnt - 1] + 1;
						String tmpStr = block_cnt.ToString("000") + ":" + start_addr.ToString("X6");
						startBlock.Add(tmpStr);
					}
					data_cnt += (UInt16)step;
					block_cnt += (UInt16)step;
				}
			}
			return new ReadOnlyCollection<String>(startBlock);
		}

		/// <summary>
		/// Returns List which end address where ComboBox can choose.
		/// </summary>
		/// <returns> A reference to an area of memory containing the ComboBoxList of list style.</returns>
		public ReadOnlyCollection<String> GetEndBlockCollection(int step)
		{
			// Each entry pairs the block number with that block's end address from the table, e.g.
			// "002:000BFF"; entry i here and in GetStartBlockCollection describe the same block.
			List<String> endBlock = new List<String>();
			PRMFileNecelNewFlow tmpPRMFile = (PRMFileNecelNewFlow)parameterFile;
			SETFileNecelNewFlow tmpSETFile = (SETFileNecelNewFlow)settingFile;
			SignatureNewFlow sig;
			if (selectedDeviceNo != -1)
			{
				sig = tmpPRMFile.SignatureSetting[selectedDeviceNo];
			}
			else
			{
				sig = tmpPRMFile.SignatureSetting[tmpSETFile.SigNo];
			}
			UInt32[] cells = tmpPRMFile.ProgMemoryBlock;
			UInt32[] data = tmpPRMFile.DataMemoryBlock;
            //Program area
			if (UseBlkType == UseBlockType.PROGRAM_TYPE)
			{
				UInt16 id = sig.PMEMBO;
				UInt16 cells_end = (UInt16) (sig.PMEMBO + sig.PBLOCK);
				UInt16 cells_cnt = id;
				UInt16 block_cnt = 0;
				while (cells_cnt < cells_end)
				{
					String tmpStr = block_cnt.ToString("000") + ":" + cells[cells_cnt].ToString("X6");
					endBlock.Add(tmpStr);
					cells_cnt += (UInt16)step;
					block_cnt += (UInt16)step;
				}
			}
			else //Data
			{
				UInt16 id = sig.DMEMBO;
				UInt16 data_end = (UInt16) (sig.DMEMBO + sig.DBLOCK);

				UInt16 cnt = id;
				UInt16 block_cnt = 0;
				while (cnt < data_end)
				{
					String tmpStr = block_cnt.ToString("000") + ":" + data[cnt].ToString("X6");
					endBlock.Add(tmpStr);
					cnt += (UInt16)step;
					block_cnt += (UInt16)step;
				}
			}
			return new ReadOnlyCollection<String>(endBlock);
		}

		/// <summary>
		///  Arrange the block that is chosen, and returns block number.
		/// </summary>
		/// <param name="selectBlock"> it is a block which you want to number extraction.</param>
		/// <returns> A block number of int type.</returns>
		public int GetBlockNoExtraction(String selectBlock)
		{
			// Only the first three characters are read, so "012:001000" gives 12.
			int blockNo = 0;
			// Block number extraction
			if (!int.TryParse(selectBlock.Substring(0, 3), out blockNo))
			{
				blockNo = 0;
			}
			return blockNo;
		}

		/// <summary>
		/// Gets display address of start block.
		/// </summary>
		public UInt32 GetStartBlockDisplayAddress()
		{
			PRMFileNecelNewFlow tmpPRMFile = (PRMFileNecelNewFlow)parameterFile;
			Int32 blockNo = startBlockNo;
			UInt32[] memoryBlock;
			if (UseBlkType == UseBlockType.PROGRAM_TYPE)
			{
				memoryBlock = tmpPRMFile.ProgMemoryBlock;
			}
			else
			{
				memoryBlock = tmpPRMFile.DataMemoryBlock;
			}
			// blockNo indexes the table from 0 and does not add the PMEMBO/DMEMBO offset used when
			// the lists are built.
			return memoryBlock[blockNo];
		}

		/// <summary>
		/// Gets display address of end block.
		/// </summary>
		public UInt32 GetEndBlockDisplayAddress()
		{
			PRMFileNecelNewFlow tmpPRMFile = (PRMFileNecelNewFlow)parameterFile;
			Int32 blockNo = endBlockNo;
			UInt32[] memoryBlock;
			if (UseBlkType == UseBlockType.PROGRAM_TYPE)
			{
				memoryBlock = tmpPRMFile.ProgMemoryBlock;
			}
			else
			{
				memoryBlock = tmpPRMFile.DataMemoryBlock;
			}
			return memoryBlock[blockNo];
		}

		/// <summary>
		/// Gets operation setting start block number.
		/// </summary>
		/// <returns> start block operation of the operation setting number of int type.</returns>
		public int GetSettingStartBlockNo()
		{
			return startBlockNo;
		}

		/// <summary>
		///  Gets operation setting end block number.
		/// </summary>
		/// <returns> end block operation of the operation setting number of int type.</returns>
		public int GetSettingEndBlockNo()
		{
			return endBlockNo;
		}

		/// <summary>
		///  Arrange the start block and the end block character string, and converts and return it.
		/// </summary>
		/// <returns> Converted string.</returns>
		/// <remarks>The character string which set it in a property grid is converted.</remarks>
		public String GetConvertDispString()
		{
			// Text shown on the collapsed parent row, e.g. "000:000000 - 003:000FFF".
			return (start + " - " + end);
		}

		/// <summary>
		///  Gets the memory size.
		/// </summary>
		/// <returns>Memory size.</returns>
		public UInt32 GetMemSize()
		{
			UInt32 mem = 0;
			PRMFileNecelNewFlow tmpPRMFile = (PRMFileNecelNewFlow)parameterFile;
            // Whether It's Program block.
			if (useBlkType == UseBlockType.PROGRAM_TYPE)
			{
				// selectedDeviceNo is used as an index directly; at its initial -1 this throws,
				// unlike the block-list methods, which fall back to SigNo.
				mem = tmpPRMFile.SignatureSetting[selectedDeviceNo].PMEMSIZE;
			}
			else if (useBlkType == UseBlockType.DATA_TYPE)
			{
				mem = tmpPRMFile.SignatureSetting[selectedDeviceNo].DMEMSIZE;
			}
			return mem;
		}
	}
}
